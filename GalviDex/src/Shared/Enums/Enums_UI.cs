/*
 * UI enums for the application style choice and, in another namespace, skin identifiers per area.
 */
namespace GalviDex.Shared.Enums
{
  public enum ApplicationStyle
  {
    Auto,
    Win7,
    Win10
  }
}
namespace GalviDex.Shared.UIConstants
{
  public enum SkinIds
  {
    General,
    Tooling,
    CNC,
    Processes,
    Logistics
  }
}
