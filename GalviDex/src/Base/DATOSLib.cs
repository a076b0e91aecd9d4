/*
 * P/Invoke bindings to the native DATOSLib library, called with the stdcall convention. Each
 * function takes an int ClientIdentification and returns a bool, marshalled from a 4-byte Win32
 * BOOL. Results come back through ref int parameters, which pass the caller's variable by address
 * so the native code can read it and overwrite it.
 */
using System.Runtime.InteropServices;

namespace GalviDex.Base
{
    public static class DATOSLib
    {
        /// <summary>
        /// SetLastError=false means Marshal.GetLastWin32Error does not reflect these calls, so the
        /// bool result is the only failure signal. ExactSpelling=false lets the runtime also try
        /// the ANSI-suffixed form of each entry name.
        /// </summary>
        [DllImport("DATOSLib", EntryPoint="CheckApp", ExactSpelling=false, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
        public static extern bool CheckApp(int ClientIdentification, int AppCode, int PortType, int PortNr, ref int Rnd1, ref int Rnd2, ref int Check);
        [DllImport("DATOSLib", EntryPoint="GetSerialNo", ExactSpelling=false, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
        public static extern bool GetSerialNo(int ClientIdentification, ref int SerialNo);
        [DllImport("DATOSLib", EntryPoint="GetVersionInfo", ExactSpelling=false, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
        public static extern bool GetVersionInfo(int ClientIdentification, ref int major, ref int minor, ref int rev, ref int driver);
        [DllImport("DATOSLib", EntryPoint="QueryAppLicenses", ExactSpelling=false, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
        public static extern bool QueryAppLicenses(int ClientIdentification, int AppCode, ref int Total, ref int Used);
        [DllImport("DATOSLib", EntryPoint="ReleaseApp", ExactSpelling=false, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
        public static extern bool ReleaseApp(int ClientIdentification, int AppCode);
    }
}
