using System;
using System.IO;
using System.Runtime.InteropServices;

namespace GalviDex.Base.COMInterop
{
    /// <summary>
    /// .NET version of WTLanguage class.
    /// This class is used by VBS scripts. It's needed to support the old language entry format
    /// </summary>
    [Guid("4CAAB9E7-8140-4a87-B837-AE7155F92F91")]
    [ClassInterface(ClassInterfaceType.None)]
    public class WTLanguageDotNet : WTLanguage, IComInteropWTLanguage
    {
        /// <summary>
        /// Standard constructor
        /// </summary>
        public WTLanguageDotNet() : base()
        {
        }

        /// <summary>
        /// Initialize the object with the database path, language and application name
        /// </summary>
        /// 
        /// <param name="dbpath">Path to the database</param>
        /// <param name="user">Language name</param>
        /// <param name="appName">Application name</param>
        /// 
        /// <returns>True if everything is OK</returns>
        public bool Initialize(String dbpath, String user, String appName)
        {
            try
            {
                // The workgroup file is expected next to the database. Example: a database at
                // C:\data\lang.mdb uses C:\data\system.mdw.
                var connection = WTDataProvider.GetInstance(dbpath, Path.GetDirectoryName(dbpath) + Path.DirectorySeparatorChar + "system.mdw", "", "", false);
                this.Initialize(connection, appName);
            }
            catch
            {
                // Any failure becomes false, so a calling script checks a boolean instead of
                // handling an error.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get a title of the command (caption, tooltip)
        /// </summary>
        /// 
        /// <param name="msgNo">Message number</param>
        /// 
        /// <returns>Message in an appropriate language</returns>
        public new string GetMsg(int msgNo)
        {
            // Passes straight through to the base lookup.
            return base.GetMsg(msgNo);
        }

        string[] IComInteropWTLanguage.GetEntry(string application, string obj, string name)
        {
            var entry = base.GetEntry(application, obj, name);

            // Scripts read the entry by position: 0 caption, 1 tooltip, 2 help context id as text.
            // Reordering breaks callers.
            return new string[] { entry.Caption, entry.ToolTip, entry.HelpContextId.ToString() };
        }
    }
}
