using System;
using Microsoft.Win32;

namespace GalviDex.Base
{
    /// <summary>
    /// Registry access with full key names ("HKEY_CURRENT_USER\Software\…").
    /// </summary>
    public static class WTDataExchange
    {
        /// <summary>True where the LanriNor registry root exists; else the older Datos root is used.</summary>
        public static bool GalviDexRegistryRootExists
        {
            get
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\LanriNor"))
                    return key != null;
            }
        }

        public static string LanriNorRegistryRootBackcompat => GalviDexRegistryRootExists ? @"HKEY_CURRENT_USER\Software\LanriNor\LanriNor" : @"HKEY_CURRENT_USER\Software\Datos\LanriNor";

        /// <summary>
        /// The value, or defaultValue (null unless given) when the key or value is absent. The key is
        /// closed again: on Mono an open key keeps its values cached (Registry.GetValue leaves it open),
        /// so a value another program wrote since, such as OBRETIX-SetSentinelServer, would not be seen.
        /// </summary>
        public static object GetRegistry(string keyName, string valueName, object defaultValue = null)
        {
            keyName = keyName.TrimEnd('\\'); // Mono's OpenSubKey finds no values under a name ending in a backslash (Selections of an empty user name)
            int sep = keyName.IndexOf('\\');
            using (var key = RegistryHiveRoot(sep < 0 ? keyName : keyName.Substring(0, sep)).OpenSubKey(sep < 0 ? "" : keyName.Substring(sep + 1)))
                return key?.GetValue(valueName, defaultValue) ?? defaultValue;
        }

        public static void SetRegistry(string keyName, string valueName, object value) =>
            Registry.SetValue(keyName, valueName, value);

        public static void RemoveRegistryValue(string keyName, string valueName)
        {
            keyName = keyName.TrimEnd('\\'); // as in GetRegistry
            int sep = keyName.IndexOf('\\');
            RegistryKey root = RegistryHiveRoot(sep < 0 ? keyName : keyName.Substring(0, sep));
            using (var key = root.OpenSubKey(sep < 0 ? "" : keyName.Substring(sep + 1), true))
                key?.DeleteValue(valueName, false);
        }

        private static RegistryKey RegistryHiveRoot(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "HKEY_LOCAL_MACHINE": return Registry.LocalMachine;
                case "HKEY_CLASSES_ROOT": return Registry.ClassesRoot;
                case "HKEY_USERS": return Registry.Users;
                default: return Registry.CurrentUser;
            }
        }
    }

    public static class RegistryExt
    {
        /// <summary>The string or multi-string value in the 32- or 64-bit registry view; empty when absent.</summary>
        public static string[] ReadRegistryStringValueData(RegSAM view, RegistryHive hive, string subKey, string valueName)
        {
            var registryView = view.HasFlag(RegSAM.WOW64_32Key) ? RegistryView.Registry32 : RegistryView.Registry64;
            using (var root = RegistryKey.OpenBaseKey(hive, registryView))
            using (var key = root.OpenSubKey(subKey))
            {
                object value = key?.GetValue(valueName);
                return value as string[] ?? (value is string s ? new[] { s } : new string[0]);
            }
        }
    }
}
