/*
 * Six portal kinds stored as explicit int values from zero to five.
 */
namespace GalviDex.Platform.Portals
{
  public enum PortalType : int
  {
    Local = 0,
    Web = 1,
    App = 2,
    Catalog = 3,
    Specific = 4,
    CompleteData = 5
  }
}
