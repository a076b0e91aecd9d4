/*
 * Keeps a tree of named storage directories in the DataPaths table: group rows (General, Parts,
 * Tools, Lists, Local) without UpNr, and child rows linked to a group through UpNr.
 * DataPathHelper.InitAll initializes the groups first, so their Nr can serve as the children's
 * UpNr, then runs Init on each child. Init finds the row by DPName (and workstation for local
 * paths), reuses its key and stored path or takes the next key, applies a translated caption,
 * fills an empty path with a default and saves. Every save also mirrors DPName and DataPath into
 * the WTDataPaths registry. RealPath swaps the bracketed placeholder FileServerPH for the file
 * server path, which DBFileServerPath caches.
 */
using System;
using System.Data.Common;
using System.IO;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Nr is the key column; because the base class does not number keys itself, Init assigns Nr
    /// for new rows from GetLastKey() + 1.
    /// </summary>
    [DBTable("DataPaths", "ID", KeyName = "Nr")]
    public class DataPaths : WTDataBoundWithNumNoAutoKey
    {
        /// <summary>
        /// When true, Init leaves an empty DataPath empty instead of filling the default; InitAll
        /// and SetupLocalPaths set it for the two user-report paths.
        /// </summary>
        public bool DontSetPathOnInit;

        /// <summary>
        /// Held as long, while UpNr is int?, which is why NrAsInt exists for the parent link.
        /// </summary>
        [DBFieldInt]
        public long Nr { get; set; }
        /// <summary>
        /// Nr as int to suppress explicit cast when passing Nr as upNr !
        /// </summary>
        public int NrAsInt
        {
            // Parent keys must fit in int range for this cast to keep their value in a child's
            // UpNr.
            get { return (int)Nr; }
        }
        /// <summary>
        /// Null for the group rows; a child holds its group's Nr.
        /// </summary>
        [DBFieldNullableLong]
        public int? UpNr { get; set; }
        [DBFieldInt]
        public int Pos { get; set; }
        [DBFieldString]
        public string DPName { get; set; }
        /// <summary>
        /// Set to true for the child rows before Init, and left false on the group rows.
        /// </summary>
        [DBFieldBool]
        public bool IsDataPath { get; set; }
        [DBFieldString]
        public string DisplayName { get; set; }
        /// <summary>
        /// The stored directory; for a new row Init fills it from GetDefaultPath unless
        /// DontSetPathOnInit is set.
        /// </summary>
        [DBFieldString]
        public string DataPath { get; set; }

        /// <summary>
        /// Set only for Export, Temp and LocalUserReports; Init then matches rows by name and
        /// workstation, so each workstation gets its own row for the same DPName.
        /// </summary>
        [DBFieldNullableLong]
        public int? WorkstationId { get; set; }

        #region Constructors
        /// <summary>
        /// Empty constructor for dynamic class instanciation
        /// </summary>
        public DataPaths() { }
        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="_activeNr"></param>
        /// <param name="_wtdp"></param>
        public DataPaths(WTDataProvider _wtdp = null, int _activeNr = 0)
            : base(_wtdp)
        {
            // Nr 0 marks a record not yet tied to a row; GetDataPathByName passes the found key
            // here before FillData.
            Nr = _activeNr;
        }
        #endregion // Constructors

        #region Static funcs

        /// <summary>
        /// Returns null when no row matches. Without workstationId only DPName is compared, so rows
        /// of any workstation can match; with it both columns must match.
        /// </summary>
        public static DataPaths GetDataPathByName(WTDataProvider wtdp, string dpName, long? workstationId = null)
        {
            string sql;
            string[] paramNames;
            object[] paramValues;
            if (workstationId == null)
            {
                sql = "SELECT Nr FROM DataPaths WHERE DPName = @dpName";
                paramNames = new string[] { "@dpName" };
                paramValues = new object[] { dpName };
            }
            else
            {
                sql = "SELECT Nr FROM DataPaths WHERE DPName = @dpName AND WorkstationId = @wksId";
                paramNames = new string[] { "@dpName", "@wksId" };
                paramValues = new object[] { dpName, workstationId };
            }
            // The dataset is disposed on every exit, including the early null return.
            using (WTDataSet dataset = wtdp.OpenDataset(sql, paramNames, paramValues))
            {
                if (dataset.IsEmpty())
                    return null;
                // The record is created knowing only its key, then FillData loads the remaining
                // columns for that Nr.
                DataPaths dataPath = new DataPaths(wtdp, dataset.GetFieldValue<int>("Nr"));
                dataPath.FillData(true);
                return dataPath;
            }
        }
        #endregion Static funcs

        /// <summary>
        /// Performs necessary initialization for standard DataPaths records and inserts or updates them (if Nr != 0).
        /// </summary>
        /// <remarks>
        /// This should only be called by InitAll() and SetupLocalPaths() to make sure all static variables are initialized.
        /// </remarks>
        /// <returns></returns>
        internal DataPaths Init()
        {
            // Local paths are looked up per workstation, shared paths by name only, so one row per
            // shared DPName is reused.
            DataPaths dbRec = WorkstationId != null
                ? GetDataPathByName(WTDP, DPName, WorkstationId)
                : GetDataPathByName(WTDP, DPName);
            // Existing row: keep its key, display name and stored DataPath, so a path already
            // saved is not replaced by the default below.
            if (dbRec != null)
            {
                // Update
                Nr = dbRec.Nr;
                DisplayName = dbRec.DisplayName;
                DataPath = dbRec.DataPath;
            }
            else
            {
                // Insert
                Nr = GetLastKey() + 1;
                // New row: with the key taken as GetLastKey() + 1 (e.g. highest Nr 11 gives 12),
                // DPName serves as the display name until a caption is found.
                DisplayName = DPName;
            }

            // A non-empty caption from the DB language catalog for DataPaths and this DPName
            // replaces the display name on every Init, for new and existing rows alike.
            string caption = WTLanguage.GetInstance("DB").GetEntry("DataPaths", DPName).Caption;

            if (!string.IsNullOrEmpty(caption))
                DisplayName = caption;

            // If the paht is empty, evaluate the default path.
            if ((string.IsNullOrEmpty(DataPath)) && (!DontSetPathOnInit))
                DataPath = DataPathHelper.RealPath(DataPathHelper.GetDefaultPath(DPName));

            // Saving through the override below also writes the registry. E.g. a new "PartsJPG"
            // row gets <ApplicationDataRootDirectory>\UserData\JPG\ as its path before this call.
            DBUpdateOrInsert();

            // Returning this lets InitAll write new DataPaths { ... }.Init() and read the group's
            // Nr right away.
            return this;
        }

        /// <summary>
        /// The registry is written before the database call, so it already holds the new path even
        /// if the database write then throws.
        /// </summary>
        public override int DBUpdate()
        {
            WTDataPaths.SetRegistry(DPName, DataPath);
            return base.DBUpdate();
        }

        /// <summary>
        /// Same order as DBUpdate: registry first, then insert or update.
        /// </summary>
        public override int DBUpdateOrInsert()
        {
            WTDataPaths.SetRegistry(DPName, DataPath);
            return base.DBUpdateOrInsert();
        }

        public override string ToString()
        {
            return string.Format("DataPaths instance(Nr={0}, UpNr={1}, DPName='{2}', DataPath='{3}')", Nr, UpNr, DPName, DataPath);
        }
    }

    /// <summary>
    /// Holds the placeholder, the cached file server path and the default-path tables used by
    /// DataPaths, plus the start-up sequence that creates all standard path rows.
    /// </summary>
    public static class DataPathHelper
    {
        /// <summary>
        /// Placeholder to datanbase file server path. For UI
        /// </summary>
        public static string FileServerPH;

        /// <summary>
        /// DPName of the row whose DataPath is the file server root; also the name used for its
        /// registry entry and its language caption.
        /// </summary>
        public const string FSPDPName = "FileServerPath";

        /// <summary>
        /// Cache behind DBFileServerPath; empty until the first read.
        /// </summary>
        private static string fsp;

        public static string DBFileServerPath
        {
            get
            {
                // Reloads when the cache is empty or differs from the registry value, e.g. after a
                // save stored a new FileServerPath. If database and registry disagree, every read
                // goes back to the database.
                if (string.IsNullOrEmpty(fsp) || (fsp != WTDataPaths.GetRegistry(FSPDPName)))
                {
                    DataPaths fileServerPath = DataPaths.GetDataPathByName(WTDataProvider.GetDefaultInstance(), FSPDPName);
                    // Without a FileServerPath row the UserData default from GetDefaultPath is
                    // used.
                    if (fileServerPath == null)
                        fsp = DataPathHelper.GetDefaultPath(FSPDPName);
                    else
                        fsp = fileServerPath.DataPath;
                }

                return fsp;
            }
        }
        /// <summary>
        /// Order matters: FileServerPH is built first because Init calls RealPath, and the groups
        /// are initialized before the children because each child's UpNr is its group's Nr.
        /// </summary>
        public static void InitAll(int workstationId)
        {
            WTLanguageEntry entry = WTLanguage.GetDefaultInstance().GetEntry("DB", "DataPaths", FSPDPName);
            if (!string.IsNullOrEmpty(entry.Caption))
                FileServerPH = entry.Caption;
            else
                FileServerPH = FSPDPName;
            // The placeholder is the caption, or FSPDPName when there is none, in square brackets;
            // with no caption it becomes "[FileServerPath]".
            FileServerPH = "[" + FileServerPH + "]";

            WTDataProvider wtdp = WTDataProvider.GetDefaultInstance();

            // Each group is saved at once so its Nr is known; Pos 1 to 5 orders the groups.
            DataPaths pathsGeneral = new DataPaths() { WTDP = wtdp, Pos = 1, DPName = "General" }.Init();
            DataPaths pathsParts = new DataPaths() { WTDP = wtdp, Pos = 2, DPName = "Parts" }.Init();
            DataPaths pathsTools = new DataPaths() { WTDP = wtdp, Pos = 3, DPName = "Tools" }.Init();
            DataPaths pathsLists = new DataPaths() { WTDP = wtdp, Pos = 4, DPName = "Lists" }.Init();
            DataPaths pathsLocal = new DataPaths() { WTDP = wtdp, Pos = 5, DPName = "Local" }.Init();
            // Children of General, Parts, Tools and Lists; Pos restarts at 1 under each parent.
            DataPaths[] dps = new DataPaths[]
            {
                    new DataPaths()
                    {
                        WTDP = wtdp,
                        UpNr = pathsGeneral.NrAsInt,
                        Pos = 1,
                        DPName = FSPDPName
                    }
                    ,new DataPaths()
                {
                        WTDP= wtdp,
                        UpNr = pathsGeneral.NrAsInt,
                        Pos = 2,
                        DPName = "DefUserReports",
                        DontSetPathOnInit = true
                }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsGeneral.NrAsInt,
                        Pos = 3,
                        DPName = "PresetDefs"
                    }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsGeneral.NrAsInt,
                        Pos = 4,
                        DPName = "Catalogs"
                    }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsParts.NrAsInt,
                        Pos = 1,
                        DPName = "PartsLink"
                    }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsParts.NrAsInt,
                        Pos = 2,
                        DPName = "PartsJPG"
                    }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsParts.NrAsInt,
                        Pos = 3,
                        DPName = "Parts3D"
                    }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsTools.NrAsInt,
                        Pos = 1,
                        DPName = "ToolsLink"
                    }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsTools.NrAsInt,
                        Pos = 2,
                        DPName = "ToolsJPG"
                    }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsTools.NrAsInt,
                        Pos = 3,
                        DPName = "Tools3D"
                    }
                    ,new DataPaths()
                    {
                        WTDP= wtdp,
                        UpNr = pathsLists.NrAsInt,
                        Pos = 1,
                        DPName = "ListsLink"
                    }
            };
            // IsDataPath is set before Init so the saved row carries it; groups keep false.
            foreach (var dataPath in dps)
            {
                dataPath.IsDataPath = true;
                dataPath.Init();
            }

            // Local per-workstation paths follow the shared ones; the configuration files are
            // checked last.
            SetupLocalPaths(workstationId);
            CheckAndCopyConfigFiles();
        }

        /// <summary>
        /// Check if configuration files are existing in the CONF directory on the server. If not, try to copy them from the applications' root directory.
        /// </summary>
        public static void CheckAndCopyConfigFiles()
        {
            // Files expected in the global config directory; each default copy is named
            // name.default.ext in the application root, e.g. WTComp.xml comes from
            // WTComp.default.xml.
            string[] confFiles = new string[]
            {
                // LanriNor configurations
                "WTComp.xml",
                "WTPresettingTool.cfg"
            };
            // The Conf folder under WTDataPaths.FileServerPath is created first; files are then
            // looked up in WTIO.GlobalConfigDirectory.
            try
            {
                // Make sure Conf directory is existing
                if (!Directory.Exists(Path.Combine(WTDataPaths.FileServerPath, "Conf")))
                    Directory.CreateDirectory(Path.Combine(WTDataPaths.FileServerPath, "Conf"));

                // Copy missing configuration files from the applications' root directory if it is existing
                foreach (string file in confFiles)
                {
                    // (file).default.(extension)
                    string defaultFile = Path.Combine(WTIO.WTApplicationRootDirectory, Path.GetFileNameWithoutExtension(file) + ".default" + Path.GetExtension(file));
                    string filePath = Path.Combine(WTIO.GlobalConfigDirectory, file);

                    // Only missing files are copied, so existing ones stay untouched; a missing
                    // default file raises FileNotFoundException, an IOException, and ends in the
                    // message below.
                    if (!File.Exists(filePath))
                        File.Copy(defaultFile, filePath);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Only IO and access errors become one localized IOException naming the Conf
                // folder and listing the file names one per line; other exceptions pass through.
                throw new IOException(
                    string.Format(
                        WTLanguage.GetInstance("OBRETIX").GetMsgSafe((int)Codes.CANNOT_COPY_DEFAULT_CONFIGURATION_FILES_TO_SERVER, 
                            "The directory \n{0}\n isn't writeable and some configuration files are missing. Please copy following files manually from the LanriNor installation directory:\n{1}"),
                            Path.Combine(WTDataPaths.FileServerPath, "Conf"), string.Join(Environment.NewLine, confFiles)));
            }
        }

        

        /// <summary>
        /// Performs initialization for local datapaths
        /// </summary>
        /// <param name="workstationId"></param>
        /// <remarks>This should only be called by WTDataPaths.Init() to make sure that all static variables are initialized correctly.</remarks>
        public static void SetupLocalPaths(int workstationId)
        {
            WTDataProvider wtdp = WTDataProvider.GetDefaultInstance();

            // The Local group is initialized here too, so its Nr is at hand as parent key for the
            // children below.
            DataPaths pathsLocal = new DataPaths() { WTDP = wtdp, Pos = 5, DPName = "Local" }.Init();
            // Each child carries workstationId, so Init finds or creates one row per workstation.
            DataPaths[] dps = new DataPaths[]
            {
                new DataPaths()
                {
                    WTDP = wtdp,
                    UpNr = pathsLocal.NrAsInt,
                    Pos = 1,
                    DPName = "Export",
                    WorkstationId = workstationId
                },
                new DataPaths()
                {
                    WTDP = wtdp,
                    UpNr = pathsLocal.NrAsInt,
                    Pos = 2,
                    DPName = "Temp",
                    WorkstationId = workstationId
                },
                new DataPaths()
                {
                    WTDP = wtdp,
                    UpNr = pathsLocal.NrAsInt,
                    Pos = 3,
                    DPName = "LocalUserReports",
                    WorkstationId = workstationId,
                    DontSetPathOnInit = true
                }
            };
            // As in InitAll, the flag is set before Init so the saved row carries it.
            foreach (var dataPath in dps)
            {
                dataPath.IsDataPath = true;
                dataPath.Init();
            }
        }

        /// <summary>
        /// Returns a reasonable default path for a given Datapaths.DPName 
        /// </summary>
        /// <param name="DPName"></param>
        /// <returns></returns>
        public static string GetDefaultPath(string DPName)
        {
            // Shared paths default to subfolders of <ApplicationDataRootDirectory>\UserData\,
            // while Export and Temp sit directly under ApplicationDataRootDirectory.
            string dirApplicationRootDirectory = Path.Combine(WTIO.ApplicationDataRootDirectory ,"UserData\\"); // UserData directory can be expected to be writeable !
            switch (DPName)
            {
                // The file server root and Catalogs both resolve to the UserData folder itself.
                case FSPDPName: return dirApplicationRootDirectory; // Must be initialized

                case "DefUserReports": return string.Empty;
                case "PresetDefs": return Path.Combine(dirApplicationRootDirectory, "Presetting\\");
                case "Catalogs": return dirApplicationRootDirectory;

                // PartsLink, ToolsLink and ListsLink share the same Docs folder.
                case "PartsLink": return Path.Combine(dirApplicationRootDirectory, "Docs\\");
                case "PartsJPG": return Path.Combine(dirApplicationRootDirectory, "JPG\\");
                case "Parts3D": return Path.Combine(dirApplicationRootDirectory, "3D\\Parts\\");

                case "ToolsLink": return Path.Combine(dirApplicationRootDirectory, "Docs\\");
                case "ToolsJPG": return Path.Combine(dirApplicationRootDirectory, "JPG\\");
                case "Tools3D": return Path.Combine(dirApplicationRootDirectory, "3D\\Tools\\");

                case "ListsLink": return Path.Combine(dirApplicationRootDirectory, "Docs\\");

                case "Export": return Path.Combine(WTIO.ApplicationDataRootDirectory, "Export\\");
                case "Temp": return Path.Combine(WTIO.ApplicationDataRootDirectory, "Temp\\");
                // Follows DefUserReports, so both report paths default to an empty string.
                case "LocalUserReports": return GetDefaultPath("DefUserReports");

            }

            // Unknown names get an empty path.
            return string.Empty;
        }

        /// <summary>
        /// Returns the default path for a given Datapaths.DPName as shown in the UI, using FileServerPH as placeholder for the file server path.
        /// </summary>
        /// <param name="DPName"></param>
        /// <returns></returns>
        public static string GetDataPathDGVDefaultPath(string DPName)
        {
            // Same mapping as GetDefaultPath, but server-based paths start with FileServerPH, e.g.
            // PartsJPG gives "[FileServerPath]JPG\" when no caption exists; RealPath turns that
            // into the real directory.
            switch (DPName)
            {
                // The file server entry itself cannot refer to the placeholder, so it shows the
                // absolute default.
                case FSPDPName: return GetDefaultPath(FSPDPName);

                case "DefUserReports": return string.Empty;
                case "PresetDefs": return FileServerPH + "Presetting\\";
                case "Catalogs": return FileServerPH;

                case "PartsLink": return FileServerPH + "Docs\\";
                case "PartsJPG": return FileServerPH + "JPG\\";
                case "Parts3D": return FileServerPH + "3D\\Parts\\";

                case "ToolsLink": return FileServerPH + "Docs\\";
                case "ToolsJPG": return FileServerPH + "JPG\\";
                case "Tools3D": return FileServerPH + "3D\\Tools\\";

                case "ListsLink": return FileServerPH + "Docs\\";
                // Local paths do not live on the file server and stay absolute.
                case "Export": return Path.Combine(WTIO.ApplicationDataRootDirectory, "Export\\");
                case "Temp": return Path.Combine(WTIO.ApplicationDataRootDirectory, "Temp\\");
                case "LocalUserReports": return GetDataPathDGVDefaultPath("DefUserReports");
            }

            return string.Empty;
        }
        /// <summary>
        /// A new list is built on every read, so callers may change it; the names match the
        /// children created in SetupLocalPaths.
        /// </summary>
        public static System.Collections.Generic.List<string> LocalDataPathNames
        {
            get
            {
                return new System.Collections.Generic.List<string>( new string[]
                    {
                        "Export",
                        "Temp",
                        "LocalUserReports"
                   });
            }
        }

        /// <summary>
        ///     Returns the real path using parameters supplied by the OBRETIX framework.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string RealPath(string path)
        {
            // Replaces every occurrence of the placeholder, ignoring case, e.g.
            // "[FileServerPath]JPG\" becomes the server root followed by JPG\. FileServerPH must
            // be set first, as InitAll does, since string.Replace throws on a null old value;
            // DBFileServerPath is read on every call.
            return path.Replace(FileServerPH, DBFileServerPath, StringComparison.InvariantCultureIgnoreCase);
        }

    }
}
