namespace GalviDex.Base
{
    /// <summary>
    /// Marshal as the program uses it. Only real COM objects are released: the COM components'
    /// managed stand-ins (Mono has no COM) are left to the garbage collector.
    /// </summary>
    internal static class Marshal
    {
        public static int ReleaseComObject(object o) =>
            o != null && System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;

        public static int GetLastWin32Error() => System.Runtime.InteropServices.Marshal.GetLastWin32Error();
    }
}
