using System.Runtime.CompilerServices;

namespace GalviDex.Platform
{
#pragma warning disable BN1043 // applicative tightly bounededness (for the time being, so assumed
  /// <summary>
  /// Marks an entity whose choice is kept as a setting.
  /// </summary>
  public interface ISettingBound
  {
  }

  /// <summary>
  /// Marks UI settings which builds in a user selection
  /// by the means of an SbrwUIData instance that can apply
  /// this purpose.
  /// </summary>
  public interface IAppUserSelectionBound : ISettingBound
  {
    string SelectionName();
  }

  /// <summary>
  /// Marks UI settings which selection is just valid temporarily
  /// by the means of an SbrwUIData instance that can work
  /// without a keyword.
  /// </summary>
  public interface ITempSettingBound : ISettingBound
  {
    string SettingName();
  }
#pragma warning restore BN1043
}
namespace GalviDex.Platform
{
  /// <summary>
  /// to enumerate possible material form preview modes
  /// </summary>
  public enum MaterialFormPreviewMode : int
  {
    /// <summary>
    /// mode for simple and direct selections means where no preview is intended
    /// </summary>
    SelectOnly = 0,
    /// <summary>
    /// mode for selections with equally preview options for the selected material form
    /// </summary>
    SelectAndPreview = 1
  }
}
