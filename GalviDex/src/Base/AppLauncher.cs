/*
 * Builds command lines for external programs and starts them through the single static Launch
 * method. AppLauncher holds the program path, which defaults to WTIO.WTApplicationRootDirectory
 * when null, and a virtual CmdLine. Subclasses override CmdLine, and in one case AppPath, to
 * compose arguments from their own fields. They then call LaunchApp or LaunchWTApp, which put a
 * caller-supplied prefix, a space and CmdLine together before calling Launch. Launch uses shell
 * execute in the program's directory, can wait for exit, and returns the exit code or 0. Fields
 * that CmdLine reads, such as UserID and Culture, must be set before CmdLine is evaluated, and
 * LaunchWTApp keeps that order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace GalviDex.Base
{
    public class AppLauncher
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only null falls back to the root directory; an empty string is kept, which is what
        /// DBManagerAppLauncher and the protected WTAppLauncher constructor rely on before
        /// replacing or overriding the path.
        /// </summary>
        public AppLauncher(string appPath = null)
        {
            AppPath = appPath ?? WTIO.WTApplicationRootDirectory;
        }

        public virtual string AppPath { get; protected set; }
        
        /// <summary>
        /// Any failure while starting or waiting is wrapped in WTApplicationException. The return
        /// value is ExitCode only if the process has already exited; with waitForExit false it is
        /// usually still running, so 0 comes back.
        /// </summary>
        public static int Launch(string appPath, string cmdLine, bool waitForExit = true, bool runAsAccessApp = false)
        {
            using (Process myProcess = new Process())
            {
                try
                {
                    // Shell execute lets a document path such as an .mdb file open in its
                    // associated program instead of requiring an executable.
                    myProcess.StartInfo.UseShellExecute = true;
                    myProcess.StartInfo.CreateNoWindow = false;
                    myProcess.StartInfo.FileName = appPath;
                    // Mono splits the arguments as a shell does, taking \ for an escape: doubled, a \ arrives as written.
                    myProcess.StartInfo.Arguments = NativeMethods.IsMono ? cmdLine?.Replace("\\", "\\\\") : cmdLine;
                    // For a bare file name such as "SqlCmd.exe" this yields an empty string, so no
                    // folder is set as the working directory.
                    myProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(appPath);
                    if (runAsAccessApp)
                    {
                        // The prefix is added after the Mono escaping, so its own text is never
                        // doubled: arguments "x" become "/cmd x".
                        myProcess.StartInfo.Arguments = "/cmd " + myProcess.StartInfo.Arguments;
                    }
                    log.Info("Starting '{0}' with '{1}' within working directory '{2}'{3}{4}",
                        appPath, MaskPasswords(myProcess.StartInfo.Arguments), myProcess.StartInfo.WorkingDirectory, runAsAccessApp ? " as Access application":"", waitForExit ? " and waiting for exit":"");

                    myProcess.Start();
                    
                    if (waitForExit)
                    {
                        myProcess.WaitForExit();
                    }
                }
                catch (Exception e)
                {
                    throw new WTApplicationException("WTAppLauncher: an error has occured, see inner exception for details", e);
                }

                // HasExited throws InvalidOperationException when no process is associated with
                // the object, which shell execute can cause; that case is reported as 0.
                try
                {
                    log.Info("Process launch finished, Process.HasExited={0}, returning ExitCode={1}(0x{1:x})", 
                        myProcess.HasExited, myProcess.HasExited ? myProcess.ExitCode : 0);
                    return myProcess.HasExited ? myProcess.ExitCode : 0;
                }
                catch (InvalidOperationException iopException)
                {
                    log.Info("Process launch finished, InvalidOperationException: {0}", iopException.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Hides the value after "-P" plus whitespace, either a quoted token with backslash escapes
        /// or a plain token. For example, -U "sa" -P "p\"w" becomes -U "sa" -P ***. "-PresetFormat"
        /// is left alone because whitespace must follow "-P".
        /// </summary>
        private static string MaskPasswords(string arguments) =>
            arguments == null ? null : Regex.Replace(arguments, @"(-P\s+)(""(?:\\.|[^""\\])*""|\S+)", "$1***");

        /// <summary>
        /// With the default empty prefix the command line starts with a space. IsAccessApplication
        /// decides whether Launch adds the "/cmd" prefix.
        /// </summary>
        public int LaunchApp(string cmdLineBase="", bool waitForExit=true)
        {
            return Launch(AppPath, cmdLineBase + " " + CmdLine, waitForExit, IsAccessApplication);
        }

        /// <summary>
        /// The suffix test is case-sensitive, so only lower-case ".mdb" and ".mde" select Access
        /// mode.
        /// </summary>
        protected bool IsAccessApplication => AppPath.EndsWith(".mdb") || AppPath.EndsWith(".mde");

        public bool AppFileExists => File.Exists(AppPath);

        /// <summary>
        /// Null unless a subclass overrides it or a caller sets it; a null value joins the command
        /// line as empty text.
        /// </summary>
        public virtual string CmdLine { get; set; }
    }

    /// <summary>
    /// Adds a database path, user and culture to the command line; DBPath defaults to
    /// WTIO.LanriNorMDEPath.
    /// </summary>
    public class WTAppLauncher : AppLauncher
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected string DBPath;
        protected string UserID;
        protected string Culture;

        /// <summary>
        /// Passes "" rather than null, so the root-directory default of the base constructor does
        /// not apply; WTRCChangeAppLauncher uses this constructor and computes AppPath itself.
        /// </summary>
        protected WTAppLauncher() : this("", null) {}

        public WTAppLauncher(string appPath, string dbPath = null) : base(appPath)
        {
            DBPath = dbPath ?? WTIO.LanriNorMDEPath;
        }

        /// <summary>
        /// The public entry point always waits for the program to exit.
        /// </summary>
        public virtual int LaunchWTApp(string cmdLineBase, string userId, string culture)
        {
            return LaunchWTApp(cmdLineBase, userId, culture, true);
        }

        /// <summary>
        /// UserID and Culture must be stored before Launch is called, because CmdLine reads them
        /// when the command line is built.
        /// </summary>
        protected int LaunchWTApp(string cmdLineBase, string userId, string culture, bool waitForExit)
        {
            UserID = userId;
            Culture = culture;
            return Launch(AppPath, cmdLineBase + " " + CmdLine, waitForExit, IsAccessApplication);
        }

        /// <summary>
        /// Example: DBPath C:\d.mdb, culture null and user u give ` /dbpath:"C:\d.mdb"
        /// /culture:en-US /user:u`. A null UserID leaves "/user:" empty.
        /// </summary>
        public override string CmdLine => $" /dbpath:\"{DBPath}\" /culture:{Culture ?? "en-US"} /user:{UserID}";
    }

    public class GenericAppLauncher : AppLauncher
    {
        public GenericAppLauncher(string associatedFile) : base(associatedFile)
        {}
    }

    public class DBManagerAppLauncher : AppLauncher
    {
        public DBManagerAppLauncher(string dbManagerPath = "") : base(dbManagerPath)
        {
        }
    }

    public class WTDBManagerAppLauncher : DBManagerAppLauncher
    {
        /// <summary>
        /// Resolves to &lt;root&gt;\DBManager\DBManager.exe.
        /// </summary>
        private static string DBManagerPath => Path.Combine(Path.Combine(WTIO.WTApplicationRootDirectory, "DBManager"), "DBManager.exe");
        private string _action;
        public bool RunQuiet;
        public string Action
        {
            get => _action;
            // Only "relink", "upgrade" and "clear" are accepted, compared case-sensitively; any
            // other value, null included, throws ArgumentException.
            set
            {
                if (value == "relink" || value == "upgrade" || value == "clear")
                {
                    _action = value;
                }
                else
                {
                    throw new ArgumentException("Wrong value for DBManager action requested: " + value);
                }
            }
        }

        /// <summary>
        /// The base gets "" and the path is then replaced. Action is assigned through its
        /// validating setter, so a bad action makes construction fail.
        /// </summary>
        public WTDBManagerAppLauncher(string action, bool runQuiet) : base("")
        {
            AppPath = DBManagerPath;
            Action = action;
            RunQuiet = runQuiet;
        }

        /// <summary>
        /// Example: action "upgrade" with runQuiet gives `--wt "&lt;mde path&gt;" --action upgrade
        /// -q`.
        /// </summary>
        public override string CmdLine => $"--wt \"{WTIO.LanriNorMDEPath}\" --action {Action}{(RunQuiet ? " -q" : "")}";

        /// <summary>
        /// source and execAppPathOnSuccess must not be null, since their Length is read. Each is
        /// emitted only when non-empty. With source S and no exec, the prefix is `--source "S"
        /// --log`, followed by a space and CmdLine. The program is not awaited and its result is
        /// discarded.
        /// </summary>
        public static void Relink(string source = "", bool runQuiet = true, string execAppPathOnSuccess="")
        {
            WTDBManagerAppLauncher oRelink = new WTDBManagerAppLauncher("relink", runQuiet);
            oRelink.LaunchApp($"{(source.Length > 0 ? "--source \"" + source + "\"" : "")} {(execAppPathOnSuccess.Length > 0 ? "--exec \"" + execAppPathOnSuccess + "\"" : "")} --log", false);
        }

        /// <summary>
        /// Starts the upgrade action with "--debuglog" and does not wait.
        /// </summary>
        public static void Upgrade(bool runQuiet = true)
        {
            WTDBManagerAppLauncher oUpgrade = new WTDBManagerAppLauncher("upgrade", runQuiet);
            oUpgrade.LaunchApp("--debuglog", false);
        }

        public static void Clear(bool runQuiet = true)
        {
            WTDBManagerAppLauncher oClear = new WTDBManagerAppLauncher("clear", runQuiet);
            oClear.LaunchApp("--log", false);
        }
    }

    /// <summary>
    /// The path is the bare file name SqlCmd.exe, so shell execute has to locate it; the working
    /// directory stays empty. Subclasses build the -Q query from the escaping helpers below.
    /// </summary>
    public class SQLCmdApplauncher : AppLauncher
    {
        public const string MSSQL_CommandLineTool = "SqlCmd.exe";

        protected string ServerName;
        protected string DataBaseName;
        protected bool UseTrustedConnection;
        protected string UserId;
        protected string Password;

        public SQLCmdApplauncher(string serverName = "(local)", string dbName = "WTData", bool useTrustedConnection = true, string userId = "", string password = "") : base(MSSQL_CommandLineTool)
        {
            ServerName = serverName;
            DataBaseName = dbName;
            UseTrustedConnection = useTrustedConnection;
            UserId = userId;
            Password = password;
        }

        /// <summary>
        /// The quoted -P value is what MaskPasswords hides when the command line is logged.
        /// </summary>
        protected string AuthString => (UseTrustedConnection) ? " -E" : $" -U {QuoteArgument(UserId)} -P {QuoteArgument(Password)}"; 

        /// <summary>
        /// Follows Windows argument quoting. Backslashes before a quote are doubled and the quote
        /// is escaped, so x\"y becomes "x\\\"y". Trailing backslashes are doubled so the closing
        /// quote survives, so c:\dir\ becomes "c:\dir\\". Null is treated as empty.
        /// </summary>
        protected static string QuoteArgument(string value)
        {
            string escaped = Regex.Replace(value ?? "", "(\\\\*)\"", "$1$1\\\"");
            return "\"" + Regex.Replace(escaped, "(\\\\+)$", "$1$1") + "\"";
        }

        /// <summary>
        /// Doubling ] keeps a name inside [ ] intact: a]b becomes [a]]b].
        /// </summary>
        protected static string EscapeSqlIdentifier(string value) => (value ?? "").Replace("]", "]]");

        /// <summary>
        /// Doubling ' keeps the value inside a T-SQL string literal: O'Brien becomes 'O''Brien'.
        /// </summary>
        protected static string EscapeSqlLiteral(string value) => (value ?? "").Replace("'", "''");
    }


    public class WTSQLCmdBackupAppLauncher : SQLCmdApplauncher
    {
        public WTSQLCmdBackupAppLauncher(string serverName = "(local)", string dbName = "WTData", bool useTrustedConnection = true, string userId = "", string password = "", string backupFilePath = "")
            : base(serverName, dbName, useTrustedConnection, userId, password)
        {
            // An empty path takes a new temporary file name from Path.GetTempFileName, which also
            // creates that empty file. A null path throws, because Length is read.
            BackupFilePath = (backupFilePath.Length == 0) ? Path.GetTempFileName() : backupFilePath; 
        }

        public string BackupFilePath { get; protected set; }

        /// <summary>
        /// SQL escaping is applied first and argument quoting second. Example: trusted, server
        /// (local), WTData and C:\b.bak give ` -E -b -S "(local)" -Q "BACKUP DATABASE [WTData] TO
        /// DISK='C:\b.bak'"`. With -b, sqlcmd returns an error level on failure.
        /// </summary>
        public override string CmdLine => $"{AuthString} -b -S {QuoteArgument(ServerName)} -Q {QuoteArgument("BACKUP DATABASE [" + EscapeSqlIdentifier(DataBaseName) + "] TO DISK='" + EscapeSqlLiteral(BackupFilePath) + "'")}";

    }

    public class WTSQLCmdRestoreAppLauncher : WTSQLCmdBackupAppLauncher
    {
        public WTSQLCmdRestoreAppLauncher(string serverName = "(local)", string dbName = "WTData", bool useTrustedConnection = true, string userId = "", string password = "", string backupFilePath = "")
            : base(serverName, dbName, useTrustedConnection, userId, password, backupFilePath)
        {}

        /// <summary>
        /// The same layout as the backup command, but it restores from the file.
        /// </summary>
        public override string CmdLine => $"{AuthString} -b -S {QuoteArgument(ServerName)} -Q {QuoteArgument("RESTORE DATABASE [" + EscapeSqlIdentifier(DataBaseName) + "] FROM DISK='" + EscapeSqlLiteral(BackupFilePath) + "'")}";
    }

    public class WTRCChangeAppLauncher : WTAppLauncher
    {
        private string entityType;
        private int id;
        private int changeToState;

        /// <summary>
        /// The table name is compared in lower case. Three names map to entity words, for example
        /// "NCFolders" becomes "folders", and any other name is kept as given. A null name throws.
        /// </summary>
        public WTRCChangeAppLauncher(string baseTableName, int ID, int ChangeToState)
        {
            switch (baseTableName.ToLower())
            {
                case "toollists":
                    entityType = "lists";
                    break;
                case "ncfolders":
                    entityType = "folders";
                    break;
                case "ncobjectsfiles":
                    entityType = "files";
                    break;
                default:
                    entityType = baseTableName;
                    break;
            }
            id = ID;
            changeToState = ChangeToState;
        }

        /// <summary>
        /// Computed on each read, so any path stored through the base constructor is ignored.
        /// Example: entity "files" gives &lt;root&gt;\WTXRC-files.exe.
        /// </summary>
        public override string AppPath => Path.Combine(WTIO.WTApplicationRootDirectory, $"WTXRC-{entityType}.exe");

        /// <summary>
        /// Example: id 12 and state 3 give "12 3".
        /// </summary>
        public override string CmdLine => "" + id + " " + changeToState;

        /// <summary>
        /// Does nothing if the executable is absent; otherwise it waits for exit.
        /// </summary>
        public void LaunchApp()
        {
            if (AppFileExists)
            {
                LaunchApp("", true);
            }
        }
    }

    public class WTReportingAppLauncher : WTAppLauncher
    {
        public WTReportingAppLauncher() : base(Path.Combine(WTIO.WTApplicationRootDirectory, "OBRETIX-Reporting", "OBRETIX-Reporting.exe"), null)
        {}

        public override int LaunchWTApp(string cmdLineBase, string userId, string culture)
        {
            // Starts without waiting, so result is usually 0. The full command line is then stored
            // under one of two registry keys, chosen by GalviDexRegistryRootExists.
            int result = LaunchWTApp(cmdLineBase, userId, culture, false);
            // The stored text is the prefix, a space and CmdLine, as built here, without the Mono
            // escaping or the "/cmd" prefix that Launch may add.
            Registry.SetValue((WTDataExchange.GalviDexRegistryRootExists) ? "HKEY_CURRENT_USER\\Software\\LanriNor\\OBRETIX-Reporting": "HKEY_CURRENT_USER\\Software\\Datos\\OBRETIX-Reporting",
                "CommandLine", cmdLineBase + " " + CmdLine);
            return result;
        }
    }

    public class WTExpertAppLauncher : WTAppLauncher
    {
        private readonly string TypeName;

        public WTExpertAppLauncher(string appPath, string typeName="WTExperts.NET") : base(appPath, null)
        {
            TypeName = typeName;
        }

        /// <summary>
        /// DBPath is used for both /Application and /Database. UserID and Culture, though set by
        /// LaunchWTApp, do not appear in this command line.
        /// </summary>
        public override string CmdLine => $" /Application:\"{DBPath}\" /Instance:{TypeName} /Database:\"{DBPath}\"";
    }

    public class WTExportAppLauncher : WTExpertAppLauncher
    {
        private readonly string ExportPath;
        public WTExportAppLauncher(string appPath, string typeName, string exportPath) : base(appPath, typeName)
        {
            ExportPath = exportPath;
        }

        /// <summary>
        /// Keeps the base arguments and appends the export path in quotes.
        /// </summary>
        public override string CmdLine => base.CmdLine + $" /Path:\"{ExportPath}\"";
    }

    public class WTShapeAppLauncher : WTAppLauncher
    {
        private readonly string TypeName;
        private readonly string ShapePath;

        public WTShapeAppLauncher(string expertFileName, string typeName, string shapePath) : base(expertFileName, null)
        {
            TypeName = typeName;
            ShapePath = shapePath;
        }

        public override string CmdLine => $" /Instance:{TypeName} /Path:{ShapePath}";

        /// <summary>
        /// Skips silently when the file is missing and does not wait for exit.
        /// </summary>
        public void LaunchApp()
        {
            if (AppFileExists)
            {
                LaunchApp("", false);
            }
        }
    }

    public class WTPresettingAppLauncher : WTAppLauncher
    {
        private int ToolListNr { get; set; }
        private string PresetFileDef { get; set; }
        /// <summary>
        /// PresetDefs is joined directly with no separator added: "Std" gives PresetDefs +
        /// "WTPS-Std.xml".
        /// </summary>
        private string FullPresetFileDef => $"{WTDataPaths.PresetDefs}WTPS-{PresetFileDef}.xml";

        public WTPresettingAppLauncher(int toolListNr = 0, string presetFileDef = "") : base(Path.Combine(WTIO.WTApplicationRootDirectory, "WTPresettingTool.exe"), null)
        {
            ToolListNr = toolListNr;
            PresetFileDef = presetFileDef;
        }

        /// <summary>
        /// Passes the folder that contains DBPath, not the database file itself.
        /// </summary>
        public override string CmdLine => $" -l {ToolListNr} -PresetFormat \"{FullPresetFileDef}\" -LanriNorAppPath \"{Path.GetDirectoryName(DBPath)}\"";

        /// <summary>
        /// Waits, then turns a non-zero exit code into a localized message. Codes -2 to -7 have
        /// their own texts, with the English strings used as fallbacks, and every other non-zero
        /// code gets message 1. Exit code 0 shows nothing.
        /// </summary>
        public void LaunchWithErrorRep()
        {
            int result = LaunchWTApp("", "", "", true);

            if (result != 0)
            {
                WTLanguage lng = WTLanguage.GetInstance("WTPS");
                string msg = "Error";
                switch (result)
                {
                    case -2:
                        msg = string.Format(lng.GetMsgSafe(2, "Preset definition\n{0}\n not found!"), FullPresetFileDef);
                        break;
                    case -3:
                        msg = string.Format(lng.GetMsgSafe(3, "Preset definition reading error!\n({0})"), FullPresetFileDef);
                        break;
                    case -4:
                        msg = lng.GetMsgSafe(4, "Presetting output error!");
                        break;
                    case -5:
                        msg = lng.GetMsgSafe(5, "DB access error!");
                        break;
                    case -6:
                        msg = lng.GetMsgSafe(6, "DB data error!");
                        break;
                    case -7:
                        msg = lng.GetMsgSafe(7, "Postprocessing command error!");
                        break;
                    default:
                        msg = lng.GetMsgSafe(1, "Undefined general error!");
                        break;
                }
                WTForms.ShowErrorMessageBox(msg);
            }
        }
    }
}
