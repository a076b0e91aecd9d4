/*
 * Lists four progress indicator operations as short values from 0 to 3.
 */
using System.Windows.Forms;

namespace GalviDex.Base.UI.Components
{
  public enum ProgressIndicator_Operation : short
  {
    Init, Show, Hide, PerformStep
  }
}
