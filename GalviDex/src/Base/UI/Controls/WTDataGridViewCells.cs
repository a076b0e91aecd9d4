/*
 * Provides a column header cell that copies an existing header's value, style, tooltip and menu,
 * static helpers that read or clear a grid's row filter on its BindingSource or DataView, and a
 * text cell carrying span counts.
 */
using System.Data;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Column header of a grid with AutoFilter: the filter is the RowFilter of the grid's data view.
    /// </summary>
    public class WTDataGridViewAFColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        public WTDataGridViewAFColumnHeaderCell(DataGridViewColumnHeaderCell oldHeaderCell)
        {
            Value = oldHeaderCell.Value;
            Style = oldHeaderCell.Style;
            ToolTipText = oldHeaderCell.ToolTipText;
            ContextMenuStrip = oldHeaderCell.ContextMenuStrip;
        }

        private static DataView GetDataView(DataGridView dgv)
        {
            object ds = dgv.DataSource is BindingSource bs ? bs.List : dgv.DataSource;
            // A DataTable source yields its DefaultView; any other source gives null, which
            // GetFilter returns and RemoveFilter ignores.
            return ds as DataView ?? (ds as DataTable)?.DefaultView;
        }

        public static void RemoveFilter(DataGridView dgv)
        {
            // A BindingSource takes precedence, so its filter is cleared rather than the
            // DataView's.
            if (dgv.DataSource is BindingSource bs) bs.RemoveFilter();
            else if (GetDataView(dgv) is DataView dv) dv.RowFilter = "";
        }

        public static string GetFilter(DataGridView dgv) =>
            dgv.DataSource is BindingSource bs ? bs.Filter : GetDataView(dgv)?.RowFilter;
    }

    /// <summary>A text cell that may span further columns and rows.</summary>
    public class WTDataGridViewTextBoxSpanCell : DataGridViewTextBoxCell, ISpannedCell
    {
        public int ColumnSpan { get; set; } = 1;
        public int RowSpan { get; set; } = 1;
        public DataGridViewCell OwnerCell { get; set; }

        public override object Clone()
        {
            // base.Clone copies the base cell's state; the span values are set here so clones keep
            // them, while OwnerCell stays unset.
            var clone = (WTDataGridViewTextBoxSpanCell)base.Clone();
            clone.ColumnSpan = ColumnSpan;
            clone.RowSpan = RowSpan;
            return clone;
        }
    }
}
