using System;
using System.IO;

namespace GalviDex.Base
{
    //Default AppLauncher
    public class ExternalStockAppLauncher : AppLauncher
    {
        private readonly string UPlace;
        private readonly string U1, U2, U3, U4, UNr, MID, UID, Amount, ActionType;

        /// <summary>
        /// Initializes a new instance of ExternalStockAppLauncher. Constructs the params for the external module with a given ToolNr, inarea and StockItemNr
        /// </summary>
        /// <param name="UPlace">Acts as appPath, name of the app to launch</param>
        /// <param name="U1">The inarea number to open the core in (optional)</param>
        /// <param name="U2">...</param>
        /// <param name="U3">...</param>
        /// <param name="U4">...</param>
        /// <param name="UNr">ToolNr</param>
        /// <param name="MID">Id of the material associated with the core to open</param>
        /// <param name="UID">Private key for the sc_material table on the DB</param>
        /// <param name="Amount">Amount of the core</param>
        /// <param name="ActionType">Extra parameter for the OBRETIX Stock app</param>
        public ExternalStockAppLauncher(string _UPlace, string _U1 = "", string _U2 = "", string _U3 = "", string _U4 = "", string _UNr = "", string _MID = "", string _UID = "", string _Amount = "", string _ActionType = "") : base(null)
        {
            UPlace = _UPlace;
            U1 = _U1 + "";
            U2 = _U2 + "";
            U3 = _U3 + "";
            U4 = _U4 + "";
            UNr = _UNr + "";
            MID = _MID + "";
            UID = _UID + "";
            Amount = _Amount + "";
            ActionType = _ActionType + "";
        }
        public override string AppPath
        {
            get
            {
                return Path.Combine(WTIO.WTApplicationRootDirectory, String.Format("WTXS{0}.exe", UPlace));
            }
        }
        public override string CmdLine
        {
            get
            {
                return String.Format("/L{0} /R{1} /P{2} /T{3} /UNr{4} /MID{5} /UID{6} /Amount{7} /ActionType{8}", U1, U2, U3, U4, UNr, MID, UID, Amount, ActionType);
            }
        }
    }

    //Custom AppLauncher
    public class CustomAppLauncher : AppLauncher
    {
        /// <summary>
        /// Initializes a new instance of CustomAppLauncher.Creates a fake AppLauncher with a given AppPath
        /// Since the constructor is protected, it cannot be used, only children constructed - take a look at properly written ones.
        /// </summary>
        /// <param name="appPath">The path of the app to be launched</param>
        protected CustomAppLauncher(string appPath) : base(appPath)
        {

        }

        /// <summary>
        /// Launches the application if its file exists
        /// </summary>
        public void LaunchApp()
        {
            if (AppFileExists)
            {
                LaunchApp("", true);
            }
        }
    }

    /// <summary>
    /// Specialized AppLauncher for LanriNor DXFGenerator Application, it should pass ConnString argument to it.
    /// </summary>
    public class DXFGeneratorLauncher : CustomAppLauncher
    {
        private readonly string ConnString;

        public DXFGeneratorLauncher(string appPath, string connString)
            : base(appPath)
        {
            this.ConnString = connString;
        }

        public override string CmdLine
        {
            get
            {
                return "/ConnString:" + ConnString;
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Provides a custom AppLauncher for an entity
    /// </summary>
    public class CustomEntityAppLauncher : CustomAppLauncher
    {
        protected virtual string EntityName => throw new NotImplementedException("EntityName must be defined explicitly");

        private readonly int? EntityNr;
        private readonly string Path;

        protected CustomEntityAppLauncher(string appPath, int? entityNr = null, string path = null)
            : base(appPath)
        {
            this.EntityNr = entityNr;

            Path = path ?? WTDataPaths.Temp;
        }

        public override string CmdLine
        {
            get
            {
                return (EntityNr != null ? $" /{EntityName}:{EntityNr}" : "") +
                    $" /Path:{Path}";
            }
            set
            {
            }
        }
    }

    public class CustomToolAppLauncher : CustomEntityAppLauncher
    {
        protected override string EntityName => "Tool";

        public CustomToolAppLauncher(string appPath, int? toolNr, string path = null) : base(appPath, toolNr, path) { }
    }

    public class CustomJobAppLauncher : CustomEntityAppLauncher
    {
        protected override string EntityName => "Job";

        public CustomJobAppLauncher(string appPath, int? jobID, string path = null) : base(appPath, jobID, path) { }
    }

    public class CustomCutDataAppLauncher : CustomEntityAppLauncher
    {
        protected override string EntityName => "CutData";

        public CustomCutDataAppLauncher(string appPath, int? CutDataNr, string path = null) : base(appPath, CutDataNr, path) { }
    }

    public class CustomDuploAppLauncher : CustomEntityAppLauncher
    {
        protected override string EntityName => "Duplo";

        public CustomDuploAppLauncher(string appPath, int? duploId, string path = null) : base(appPath, duploId, path) { }
    }
}
