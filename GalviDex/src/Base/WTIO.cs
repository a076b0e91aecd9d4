/*
 * Derives the program's folder paths. WTIO resolves the front-end database path once and places
 * the language database beside it. It also builds the per-user data folder, creating it when read,
 * and its path helpers test and express a file's place under a folder. WTDataPaths reads each data
 * path from the DataPaths registry key under whichever root exists, falling back to the
 * DataPathHelper default when the value is missing or empty.
 */
using System;
using System.IO;

namespace GalviDex.Base
{
    /// <summary>
    /// The program's own folders and files: the program folder, the per-user data folder and the
    /// front-end database (LanriNor.mde) with the language database (WTLang.mde) beside it.
    /// </summary>
    public static class WTIO
    {
        private static string lanriNorMDEPath;

        /// <summary>"" when no database is found (WTApplication.GetDBPath); set from the /dbpath: argument.</summary>
        public static string LanriNorMDEPath
        {
            // Resolved on the first read and cached; the setter resolves its argument straight
            // away instead.
            get { return lanriNorMDEPath ?? (lanriNorMDEPath = WTApplication.GetDBPath(null)); }
            set { lanriNorMDEPath = WTApplication.GetDBPath(value); }
        }

        public static string WTLangPath => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(LanriNorMDEPath)), "WTLang.mde");

        public static string WTApplicationRootDirectory => AppDomain.CurrentDomain.BaseDirectory;

        public static string ApplicationDataRootDirectory => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LanriNor");

        /// <summary>
        /// Creates the folder if needed on every read.
        /// </summary>
        public static string WTApplicationDataDirectory => Directory.CreateDirectory(ApplicationDataRootDirectory).FullName;

        public static string GlobalConfigDirectory => Path.Combine(WTDataPaths.FileServerPath, "Conf");

        public static bool IsWithinDirectory(string fileName, string directory)
        {
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(directory)) return false;
            // The trailing separator stops a sibling such as C:\Data2\a.txt from counting as
            // inside C:\Data; the comparison ignores case.
            string dir = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(fileName).StartsWith(dir, StringComparison.OrdinalIgnoreCase);
        }

        public static string GetRelativePath(string fileName, string directory)
        {
            string dir = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Uri.MakeRelativeUri escapes characters such as spaces, hence the unescape and the
            // slash conversion; for example, C:\A\B\c.txt against C:\A gives B\c.txt.
            return Uri.UnescapeDataString(new Uri(dir).MakeRelativeUri(new Uri(Path.GetFullPath(fileName))).ToString())
                .Replace('/', Path.DirectorySeparatorChar);
        }
    }

    /// <summary>
    /// The data paths (table DataPaths) as the workstation last saved them in the registry, else their defaults.
    /// </summary>
    public static class WTDataPaths
    {
        /// <summary>
        /// The root is checked on every access, so paths move to the LanriNor root as soon as it
        /// exists.
        /// </summary>
        private static string RegistryKey => (WTDataExchange.GalviDexRegistryRootExists ? @"HKEY_CURRENT_USER\Software\LanriNor" : @"HKEY_CURRENT_USER\Software\Datos") + @"\DataPaths";

        public static string GetRegistry(string dpName) => WTDataExchange.GetRegistry(RegistryKey, dpName) as string;

        /// <summary>
        /// Null is stored as an empty string, which Get treats as unset and answers with the
        /// default path.
        /// </summary>
        public static void SetRegistry(string dpName, string dataPath) => WTDataExchange.SetRegistry(RegistryKey, dpName, dataPath ?? "");

        private static string Get(string dpName)
        {
            string path = GetRegistry(dpName);
            return string.IsNullOrEmpty(path) ? Platform.WTEntities.DataPathHelper.GetDefaultPath(dpName) : path;
        }

        public static string FileServerPath => Get(Platform.WTEntities.DataPathHelper.FSPDPName);
        public static string Export => Get("Export");
        public static string Temp => Get("Temp");
        public static string PresetDefs => Get("PresetDefs");
        public static string LocalUserReports => Get("LocalUserReports");
        public static string DefUserReports => Get("DefUserReports");
    }

    public static class WTConst
    {
        /// <summary>
        /// 10,000, the number of ticks in one millisecond.
        /// </summary>
        public const long DATETIME_TICKS_IN_MS = TimeSpan.TicksPerMillisecond;
        /// <summary>The range both database engines can store.</summary>
        public static readonly DateTime DATETIME_MIN_VALUE = new DateTime(1753, 1, 1);
        public static readonly DateTime DATETIME_MAX_VALUE = new DateTime(9999, 12, 31);
    }
}
