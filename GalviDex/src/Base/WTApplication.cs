/*
 * Holds process-wide static state for a LanriNor-based program (application and language ids,
 * user, language resources and data providers) and offers two ways to start it. Initialize checks
 * that the database file exists, then loads the data provider and the language resources in
 * parallel on BackgroundWorkers and reports each outcome only through the Ready or Failed events,
 * so handlers must be attached before it is called. InitializeSynchronous opens the provider and
 * the language resources on the calling thread and throws WTApplicationException on failure. Both
 * paths go through InitializeLanriNorDataProvider, which holds off opening a database file that
 * was written moments earlier. The rest of the class covers database path lookup, license checks,
 * running forms and exiting.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;

namespace GalviDex.Base
{
    /// <summary>
    /// Provide mechanism for LanriNor application running.
    /// You shouldn't create WTApplication class instances.
    ///
    /// Modifed version of the WTApplication class to work without any finished forms.
    /// </summary>
    public class WTApplication
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static string ApplicationId;
        public static string WTLang_AppId;
        public static string UserId;
        public static string culture;
        public static WTLanguage WTLang;
        public static WTForm MainAppForm;

        /// <summary>
        /// Guards reads and writes of _WTDP through the WTDP property, because the asynchronous
        /// loader's completion handler assigns it while other code may be reading it.
        /// </summary>
        public static object WTDPLock = new object();


        private static WTDataProvider _WTDP = null;

        protected static void Initialize(string user, string appId, string langAppId)
        {
            log.Info("Application is provided with following parameters: user='{0}'...", user);
            ApplicationId = appId;
            WTLang_AppId = langAppId;
            // A null or empty user name falls back to "Admin".
            UserId = string.IsNullOrEmpty(user) ? "Admin" : user;

            string actualDBPath = WTIO.LanriNorMDEPath;

            log.Info("Initializing application with calculated parameters: UserId='{0}', actualDBPath='{1}'", UserId, actualDBPath);
            if (File.Exists(actualDBPath))
            {
                // Both loaders start here and run at the same time; their Ready and Failed events
                // may fire in either order.
                InitializeWTDataProviderAsync(actualDBPath);
                InitializeWTLangAsync();
                return;
            }

            throw new FileNotFoundException("Error! The database could not be found for the specified path or in the current directory.");
        }

        public static string HelpFile => Path.Combine(WTIO.WTApplicationRootDirectory, HelpFileName);

        public static readonly string HelpFileName = "lanrinor.chm";

        private static WTIniFile _IniFile;

        public static WTIniFile IniFile
        {
            get
            {
                if (_IniFile == null)
                {
                    _IniFile = WTINIFileFactory.GetWTINIFile("");
                }
                return _IniFile;
            }
            set
            {
                _IniFile = value;
            }
        }


        public static WTDataProvider WTDP
        {
            get
            {
                lock (WTDPLock)
                {
                    return _WTDP;
                }
            }
            set
            {
                lock (WTDPLock)
                {
                    _WTDP = value;
                }
            }
        }

        public const string arg_separator = ":::";

        /// <summary>
        /// The provider opened on the database file itself; WTDP may instead be the instance for
        /// its "WTData" link.
        /// </summary>
        public static WTDataProvider LanriNorDataProvider;

        // opens the LanriNor's database in synchronous manner.
        // This function should be used for all standalone application
        // For other applications, it is aprropriate to use asynchronous initialization, but then a proper event handler should be assigned to
        // WTApplication.WTDataProviderReady event
        public static void InitializeSynchronous(string appId, string langAppId, bool retrieveConnectionFromLink = false)
        {
            ApplicationId = appId;
            WTLang_AppId = langAppId;
            string actualDBPath = WTIO.LanriNorMDEPath;
            // Only an empty path is rejected here; a missing file surfaces as an exception from
            // the provider and is rethrown wrapped.
            if (actualDBPath != "")
            {
                try
                {
                    LanriNorDataProvider = InitializeLanriNorDataProvider(actualDBPath, false);
                    // With retrieveConnectionFromLink the working provider is the one for the
                    // "WTData" link rather than the file's own provider.
                    WTDP = retrieveConnectionFromLink ? LanriNorDataProvider.GetInstanceForLink("WTData") : LanriNorDataProvider;
                    WTDP.OpenConnection();
                }
                catch (Exception ex)
                {
                    string msg = "An error has occured when initializing the datasource and establishing the connection synchronously";
                    log.Error(msg + ":{0}", ex);
                    throw new WTApplicationException(msg, ex);
                }
                // Language loading sits outside the try, so its exceptions reach the caller
                // unwrapped.
                WTLang = IniWTL(actualDBPath);
                // Windows Forms requires this call before any window is created, so this method
                // must run before the first form.
                Application.SetCompatibleTextRenderingDefault(false);
            }
            else
            {
                throw new WTApplicationException("Error! The database could not be found for the specified path or in the current directory.");
            }
        }

        public static WTDataProvider InitializeLanriNorDataProvider(string dbPath, bool openConnection = false)
        {
            FileInfo fi = new FileInfo(dbPath);
            // Age of the file's last write, in milliseconds. Example: a file written 2000 ms ago
            // gives 2000, so the thread sleeps 6000 - 2000 = 4000 ms before the provider is
            // created.
            long timeSpan = (DateTime.Now.Ticks - fi.LastWriteTime.Ticks)/ WTConst.DATETIME_TICKS_IN_MS;
            if (timeSpan < 6000)
            {
                log.Info("Waiting {0}ms to actualize table links in '{1}'", 6000 - timeSpan, dbPath);
                Thread.Sleep((int)(6000 - timeSpan));
            }

            // openConnection is passed through; InitializeSynchronous passes false and opens the
            // connection itself afterwards.
            WTDataProvider wtdp = WTDataProvider.GetInstance(dbPath, null, "", "", openConnection);
            log.Debug("Connection opened, underlying datasource = '{0}'", wtdp.getLinkSource("WTData"));
            return wtdp;
        }

        public static event EventHandler<ValueEventArgs<WTDataProvider>> WTDataProviderReady = null;

        private static void OnWTDataProviderReady(ValueEventArgs<WTDataProvider> e)
        {
            if (WTDataProviderReady != null)
            {
                // The class is static, so handlers receive a null sender.
                WTDataProviderReady(null, e);
            }
        }

        public static event EventHandler<ValueEventArgs<Exception>> WTDataProviderFailed = null;

        private static void OnWTDataProviderFailed(ValueEventArgs<Exception> e)
        {
            if (WTDataProviderFailed != null)
            {
                WTDataProviderFailed(null, e);
            }
        }

        private static void InitializeWTDataProviderAsync(string wtdp_arguments)
        {
            log.Debug("Initializing LanriNorDataProvider asynchronously");

            BackgroundWorker wtdpLoader = new BackgroundWorker();
            wtdpLoader.DoWork += WTDataProviderLoader_DoWork;
            wtdpLoader.RunWorkerCompleted += WTDataProviderLoader_RunWorkerCompleted;
            wtdpLoader.RunWorkerAsync(wtdp_arguments);
        }

        private static void WTDataProviderLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; any exception thrown here is delivered as e.Error to the
            // completion handler instead of escaping.
            e.Result = InitializeLanriNorDataProvider(e.Argument as string);
        }

        private static Version v;

        private static void WTDataProviderLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Debug("LanriNorDataProvider initialization finished");

            if (e.Error == null)
            {
                // Failures from here on (such as a missing server or a failed wait) are caught
                // below and reported through WTDataProviderFailed, not thrown.
                LanriNorDataProvider = e.Result as WTDataProvider;
                try
                {

                    WTDP = LanriNorDataProvider.GetInstanceForLink("WTData");

                    if (!WTDP.ServerExists)
                        throw new FileNotFoundException("Database is not found", WTDP.ServerPath);

                    // The Ready event is raised only after the "WTData" linked table has delivered
                    // data, so handlers can query it at once.
                    LanriNorDataProvider.WaitForDataFromLinkedTable("WTData");

                    //Read software version
                    v = WTDP.Version;
                    log.Debug("WTDataProvider initialized: {0}, v={1}", WTDP, v);

                    OnWTDataProviderReady(new ValueEventArgs<WTDataProvider>(WTDP));
                }
                catch (Exception ex)
                {
                    OnWTDataProviderFailed(new ValueEventArgs<Exception>(ex));
                }
            }
            else
            {
                WTDebug.Exception2Console(e.Error, true);
                // The worker's exception becomes the inner exception, so subscribers get a
                // WTApplicationException either way in this branch.
                OnWTDataProviderFailed(new ValueEventArgs<Exception>(new WTApplicationException("LanriNorDataProvider has not been initialized properly. See inner exception for details.", e.Error)));
            }
        }

        private static object MTWTLangLock = new object();

        /// <summary>
        /// initializes WTLang instance
        /// </summary>
        /// <param name="wtPath">the database file (LanriNor.mde) in whose directory WTLang.mde lies</param>
        /// <returns></returns>
        private static WTLanguage IniWTL(string wtPath)
        {
            lock (MTWTLangLock)
            {
                // Looks for WTLang.mde in the directory of the given path. The lock stops the
                // synchronous and asynchronous loaders from building and assigning WTLang at the
                // same moment.
                WTLanguage wtl = WTLanguage.GetInstance(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(wtPath)), "WTLang.mde"), WTLang_AppId, culture);
                wtl.EnforceLoadingDataSource();
                WTLang = wtl;
            }
            return WTLang;
        }

        public static event EventHandler<ValueEventArgs<WTLanguage>> WTLangReady = null;

        private static void OnWTLangReady(ValueEventArgs<WTLanguage> e)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            EventHandler<ValueEventArgs<WTLanguage>> handler = WTLangReady;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public static event EventHandler<ValueEventArgs<Exception>> WTLangFailed = null;

        private static void OnWTLangFailed(ValueEventArgs<Exception> e)
        {
            if (WTLangFailed != null)
            {
                WTLangFailed(null, e);
            }
        }

        private static void InitializeWTLangAsync()
        {
            log.Debug("Initializing WTLanguage asynchronously");

            BackgroundWorker wtlangLoader = new BackgroundWorker();
            wtlangLoader.DoWork += WTLangLoader_DoWork;
            wtlangLoader.RunWorkerCompleted += WTLangLoader_RunWorkerCompleted;
            // The value passed here becomes the wtPath of IniWTL, so only its directory matters.
            wtlangLoader.RunWorkerAsync(WTIO.WTLangPath);
        }

        private static void WTLangLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            log.Debug("Trying to initialize WTLangauge with '{0}'", e.Argument as string);
            e.Result = IniWTL(e.Argument as string);
        }

        private static void WTLangLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Debug("WTLanguage initialization finished");

            if (e.Error == null)
            {
                // WTLang was already assigned inside IniWTL; this repeats it on the completion
                // thread before handlers run.
                WTLang = e.Result as WTLanguage;
                OnWTLangReady(new ValueEventArgs<WTLanguage>(WTLang));
            }
            else
            {
                log.Debug("WTLanguage has not been initialized properly. Throwing an exception");
                WTDebug.Exception2Console(e.Error, true);
                OnWTLangFailed(new ValueEventArgs<Exception>(e.Error));
            }
        }

        /// <summary>
        /// With no path given, the directory of the registry value WTAppPath is used, and
        /// LanriNor.mde is preferred over WinNC.mde. An empty string is returned whenever no file
        /// is found or the lookup fails; a given path is returned only if that file exists.
        /// </summary>
        public static string GetDBPath(string dbpath)     
        {
            if (dbpath == null || dbpath == "")
            {
                string actualPath = "";
                try
                {
                    // Registry.GetValue returns null when the key is missing, so ToString throws
                    // and ends up in the catch below.
                    actualPath = Path.GetDirectoryName(Registry.GetValue(WTDataExchange.LanriNorRegistryRootBackcompat, "WTAppPath", "").ToString()) + Path.DirectorySeparatorChar;
                }
                catch (Exception e)
                {
                    log.Error("An error has occured when retrieving current path from registry({0}, {1}): {2}", WTDataExchange.LanriNorRegistryRootBackcompat, "WTAppPath", e.Message);
                    return "";
                }

                if (File.Exists(actualPath + "LanriNor.mde"))
                    return actualPath + "LanriNor.mde";
                if (File.Exists(actualPath + "WinNC.mde"))
                    return actualPath + "WinNC.mde";
                return "";
            }
            else
            {
                if (File.Exists(dbpath))
                    return dbpath;
                return "";
            }

        }

        [Obsolete("Closing other instances of forms is not relevant anymore")]
        public static void RunForm(Form form, string formEntryName)
        {
            // Closes another running window with the same title before this form's message loop
            // starts.
            SingleApplication.CloseOtherInstanceWindow(form.Text);
            log.Debug(string.Format("Loading the form {0}", form.Name));

            // Blocks until the form closes.
            Application.Run(form);
        }

        [Obsolete("Closing other instances of forms is not relevant anymore")]
        public static void RunForm(Form form)
        {
            RunForm(form, form.Text);
        }

        public static bool IsWTRCEnabled
        {
            get
            {
                // When the product is LanriNor the best key license must be Professional; for
                // other products any professional registry license is enough. The RCTool module
                // must be registered in both cases.
                bool wt_decision = "LanriNor" == Application.ProductName ? WTLicense.BestLicense == WTKeyLicense.Professional : RegistryProtection.AnyProfessionalLicense;
                return wt_decision && ModuleLicense.IsRegistered(ModuleLicense.licType.RCTool);
            }
        }

        public static void Exit(int exitCode = 0)
        {
            // The exit code is set before the message loops are asked to close, so the process
            // ends with this code.
            Environment.ExitCode = exitCode;
            Application.Exit();
        }
    }


    public class WTAppArguments
    {
        /// <summary>
        /// Accepts the user name once at most, with "u" as its short option name.
        /// </summary>
        [Argument(ArgumentType.AtMostOnce, ShortName = "u", HelpText = "Optional parameter username.")]
        public string user;
    }

    public class WTApplicationException : Exception
    {
        public WTApplicationException() : base("WTApplication error.") { }
        public WTApplicationException(string msg) : base(msg) { }
        /// <summary>
        /// The message is a format string filled with parameters before it reaches the base
        /// constructor.
        /// </summary>
        public WTApplicationException(string msg, params object[] parameters) : this(string.Format(msg, parameters)) { }
        public WTApplicationException(string msg, Exception innerException) : base(msg, innerException) { }
    }
}
