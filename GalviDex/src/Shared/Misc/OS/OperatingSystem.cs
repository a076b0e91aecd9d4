/*
 * Queries WMI's Win32_OperatingSystem class, splits its dotted Version string into three unsigned
 * numbers and stores them in a new OperatingSystem object. Any failure returns null rather than
 * throwing.
 */
using System;
using System.Management;

namespace GalviDex.Shared.Misc.OS
{
    public class OperatingSystem
    {
        public uint Version { get; set; }
        public uint SubVersion { get; set; }
        public uint BuildNumber { get; set; }


        public static OperatingSystem CreateSystemInfo()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
                using (ManagementObjectCollection results = searcher.Get())
                {
                uint version = 0, subVersion = 0, buildNumber = 0;
                // Only a single OS instance is accepted; any other count throws here and becomes
                // null below.
                if (results.Count != 1)
                    throw new FormatException();
                foreach (ManagementObject os in results)
                {
                    // For example, "10.0.19045" yields 10, 0 and 19045; two or four parts, or a
                    // non-numeric part, are rejected.
                    string[] versions = os["Version"].ToString().Split('.');
                    if (versions.Length != 3)
                        throw new FormatException();
                    if (!uint.TryParse(versions[0], out version))
                        throw new FormatException();
                    if (!uint.TryParse(versions[1], out subVersion))
                        throw new FormatException();
                    if (!uint.TryParse(versions[2], out buildNumber))
                        throw new FormatException();
                }
                return new OperatingSystem()
                {
                    Version = version,
                    SubVersion = subVersion,
                    BuildNumber = buildNumber
                };
                }
            }
            catch
            {
                // Catches every exception, including a missing Version value and the
                // FormatExceptions above, so callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the dotted form, such as "10.0.19045".
        /// </summary>
        public override string ToString() => $"{Version}.{SubVersion}.{BuildNumber}";
    }
}
