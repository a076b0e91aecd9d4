namespace GalviDex.Base.UI.Forms
{
  /// <summary>
  /// Gibt die Ergebnisse eines Msg Dialog Fensters an
  /// </summary>
  public enum EPDialogResult
  {
    /// <summary>
    /// Erstellung einer Kopie im Eingabepfad
    /// </summary>
    Copy,
    /// <summary>
    /// Verschieben im Eingabepfad
    /// </summary>
    Move,
    /// <summary>
    /// nicht einlesen
    /// </summary>
    Ignore,
    /// <summary>
    /// abbrechen
    /// </summary>
    Cancel,
    /// <summary>
    /// Standart
    /// </summary>
    NONE
  }
}
