/*
 * Declares text position choices and a contract for objects exposing a settable string filter.
 */
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
  public enum Position
  {
    Start,
    End,
    SelectionStart,
    SelectionEnd
  }

  public interface IStringFiltered
  {
    string filter { get; set; }
  }
}
