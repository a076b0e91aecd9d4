// Namespaces that the plug-in's files import but take nothing from. The TopSolid ones are here because
// the stand-in (stubs/topsolid) has no types in them, and an assembly carries no empty namespace.
namespace GalviDex.WTModell.Tests { }
namespace GalviDex.WTModell.Factories { }
namespace GalviDex.WTModell.Commands { }
namespace GalviDex.WTModell.SearchFilter { }
namespace GalviDex.WTModell.Models { }
namespace GalviDex.WTTopSolidCAM.Plugin.Logging { }
namespace WTGlobal { }
namespace TopSolid.Cam.NC.Kernel.TX.Tools { }
namespace TopSolid.Kernel.SX { }
namespace TopSolid.Kernel.SX.IO { }
