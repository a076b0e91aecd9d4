// Stand-in for TopSolid's TopSolid.Kernel.SX.Protection.LicenseModule: the licence module a plug-in
// runs under. The plug-in names Cnc only.
namespace TopSolid.Kernel.SX.Protection
{
    public enum LicenseModule
    {
        Cnc,
    }
}
