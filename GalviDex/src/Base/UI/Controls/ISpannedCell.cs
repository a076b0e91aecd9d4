/*
 * Internal contract giving a grid cell's column span, row span and owner cell.
 */
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    interface ISpannedCell
    {
      int ColumnSpan { get;}
      int RowSpan { get;}
      DataGridViewCell OwnerCell { get;}
    }
}
