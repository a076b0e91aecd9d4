namespace GalviDex.Base.UI.Search
{
  /// <summary>
  /// serves user filterable UI components to provide possibilities to keep its user selection state
  /// it works thru ApplicationSettings ... except implementations rely on other solutions
  /// </summary>
  public interface IAppUserSelectable
  {
    bool AppUserSelectionOperationsEnabled { get; set; }
    string SelPropertyName { get; set; }
    void SaveAppUserSelection();
    void RestoreAppUserSelection();
  }
}
