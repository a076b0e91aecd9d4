using System;

namespace GalviDex.Base.UI.Search
{
  /// <summary>
  /// indicates user interface components to be used as search criterion means
  /// to provide its value state and to be kept in its value changing
  /// </summary>
  public interface ICriterion
  {
    /// <summary>
    /// name of the criterion means to reveal its purpose
    /// </summary>
    String Name { get; set; }
    /// <summary>
    /// reveals whether a value is available for the criterion filtering
    /// </summary>
    bool HasValue { get; }
    /// <summary>
    /// constructs a specific (SQL)filter string from the (set)user input
    /// </summary>
    string FilterString { get; }
    /// <summary>
    /// indicates that the value of an criterion has been changed
    /// </summary>
    event EventHandler FilterChanged;
  } // interface ICriterion
} // namespace GalviDex.Base.UI.Search
#pragma warning restore RCS1213 // Remove unused member declaration.
