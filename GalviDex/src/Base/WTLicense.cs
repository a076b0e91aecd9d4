using System;

namespace GalviDex.Base
{
    /// <summary>
    /// The program's licence mode. It comes from the Sentinel dongle (HardwareProtection) or from the
    /// registered module licences (SetHWProtSWLic); without either the licence is not valid.
    /// </summary>
    public static class WTLicense
    {
        private static bool swLicenseWT, swLicenseNC;

        public static event Action<WTKeyLicense> WTLicenseChanged;
        public static event Action<WTKeyLicense> NCLicenseChanged;

        public static bool IsWTLicenseValid => swLicenseWT || HardwareProtection.DongleLicense.HasValue;

        public static WTKeyLicense WTLicenseMode => HardwareProtection.DongleLicense ?? (swLicenseWT ? WTKeyLicense.Professional : default(WTKeyLicense));

        public static WTKeyLicense BestLicense => WTLicenseMode;

        /// <summary>Takes the module licences (LanriNor, CNC archive) as the software licence.</summary>
        public static void SetHWProtSWLic(bool wt, bool nc)
        {
            bool wtChanged = wt != swLicenseWT, ncChanged = nc != swLicenseNC;
            swLicenseWT = wt;
            swLicenseNC = nc;
            if (wtChanged) WTLicenseChanged?.Invoke(WTLicenseMode);
            if (ncChanged) NCLicenseChanged?.Invoke(WTLicenseMode);
        }
    }

    /// <summary>Licences registered as module licence codes (see ModuleLicense).</summary>
    public static class RegistryProtection
    {
        public static bool AnyProfessionalLicense => WTLicense.IsWTLicenseValid && WTLicense.BestLicense == WTKeyLicense.Professional;
    }

    /// <summary>
    /// The Sentinel dongle, asked through DATOSLib. Where the dongle or its library is absent every
    /// question is answered "none".
    /// </summary>
    public static class HardwareProtection
    {
        private const int ClientIdentification = 0;

        /// <summary>The licence the dongle holds; null without a dongle.</summary>
        public static WTKeyLicense? DongleLicense => GetSerialNo(out _) ? (WTKeyLicense?)WTKeyLicense.Professional : null;

        public static bool GetSerialNo(out string serial)
        {
            serial = "";
            try
            {
                int serialNo = 0;
                if (!DATOSLib.GetSerialNo(ClientIdentification, ref serialNo)) return false;
                serial = serialNo.ToString();
                return true;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException || e is BadImageFormatException)
            {
                return false;
            }
        }

        public static bool SentinelDriverVersion(out Version driverVersion)
        {
            driverVersion = new Version(0, 0);
            try
            {
                int major = 0, minor = 0, rev = 0, driver = 0;
                if (!DATOSLib.GetVersionInfo(ClientIdentification, ref major, ref minor, ref rev, ref driver)) return false;
                driverVersion = new Version(major, minor, rev);
                return true;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException || e is BadImageFormatException)
            {
                return false;
            }
        }
    }
}
