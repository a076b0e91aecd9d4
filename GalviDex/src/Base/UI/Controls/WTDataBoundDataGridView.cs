/*
 * Data-bound grid classes. The abstract base reads and sets the selected value through the
 * ValueMember field of each row's DataRowView. It also steps the selection to the next or previous
 * visible row, scrolling so the selection stays in view. WTDataBoundDataGridView hides column
 * headers and exposes the selected row's bound item as WTDataBound. WTStringFilteredDataGridView
 * re-runs Filter with a rowVisible predicate that accepts every row whenever its filter string
 * changes, and stores the result in Counter.
 */
using System.Data;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public abstract class WTDataBoundDataGridViewBase : WTDataGridView
    {
        /// <summary>
        /// ValueMember of the SelectedEntity. Selection is implemented by assigning an existing ValueMember.
        /// </summary>
        public override object SelectedValue
        {
            get
            {
                if (!IsItemSelected)
                {
                    return null;
                }
                // Assumes each row is bound to a DataRowView; the selected value is the
                // ValueMember field of the first selected row.
                return (SelectedRows[0].DataBoundItem as DataRowView)[ValueMember];
            }
            set
            {
                // Selects the first row whose ValueMember field equals value. Equals compares
                // types too, so a boxed int 5 does not match a long 5.
                SetCurrentCellBySelection(GetFirstRow((row) => (row.DataBoundItem as DataRowView)[ValueMember].Equals(value)));
            }
        }

        public WTDataBoundDataGridViewBase()
        {
            // With auto-generation off, columns must be defined explicitly.
            AutoGenerateColumns = false;
        }

        /// <summary>
        /// Loads the data into the DataSource.
        /// </summary>
        public virtual void LoadData(WTDataProvider wtdp) { }

        public void goNext()
        {
            int nextRowIndex = 0;
            if (Rows.Count > 0)
            {
                if (SelectedRows.Count > 0)
                {
                    // GetNextRow returns -1 past the last visible row; the range check below then
                    // leaves the selection where it is.
                    nextRowIndex = Rows.GetNextRow(SelectedRows[0].Index, DataGridViewElementStates.Visible);
                    if (nextRowIndex > -1 && nextRowIndex < Rows.Count)
                    {
                        SelectedRows[0].Selected = false;
                        Rows[nextRowIndex].Selected = true;
                        SetCurrentCellBySelection(Rows[nextRowIndex]);
                    }
                    // Example: with row 20 selected and 10 rows displayed, j is 12, so if the grid
                    // shows from a lower row it scrolls to start at 12, keeping row 21 in view
                    // below the selection.
                    var j = SelectedRows[0].Index - DisplayedRowCount(false) + 2;
                    if(FirstDisplayedScrollingRowIndex < j && j >= 0 && j <= Rows.Count - 1)
                    {
                        FirstDisplayedScrollingRowIndex = j;
                    }
                }
                else
                {
                    // With nothing selected, the first call only selects row 0 and does not move
                    // the current cell.
                    Rows[0].Selected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// A caller can pass a target row index; the default -1 means the visible row before the
        /// current selection.
        /// </summary>
        public void goPrev(int prevRowIndex = -1)
        {
            if(Rows.Count > 0)
            {
                if(SelectedRows.Count > 0 || prevRowIndex > -1)
                {
                    if (prevRowIndex == -1)
                        prevRowIndex = Rows.GetPreviousRow(SelectedRows[0].Index, DataGridViewElementStates.Visible);
                    if (prevRowIndex > -1 && prevRowIndex < Rows.Count)
                    {
                        if(SelectedRows.Count > 0)
                           SelectedRows[0].Selected = false;
                        Rows[prevRowIndex].Selected = true;
                        SetCurrentCellBySelection(Rows[prevRowIndex]);
                    }
                    // Keeps one row above the selection visible: with row 7 selected and row 7
                    // displayed first, the grid scrolls to start at row 6.
                    if (SelectedRows[0].Index - 1 < FirstDisplayedScrollingRowIndex && SelectedRows[0].Index > 0)
                    {
                        FirstDisplayedScrollingRowIndex = SelectedRows[0].Index - 1;
                    }
                } else
                {
                    Rows[0].Selected = true;
                    return;
                }
            }
            else
            {
                // With no rows, the current cell is cleared instead.
                CurrentCell = null;
            }
        }
    }

    /// <summary>
    /// Implements the Entity Selection DEO indirectly through the underlying Entity collection defined by the ValueMember and DisplayMember setting.
    /// </summary>
    public class WTDataBoundDataGridView : WTDataBoundDataGridViewBase
    {
        public WTDataBoundDataGridView()
        {
            ColumnHeadersVisible = false;
        }

        /// <summary>
        /// Gets the SelectedEntity of the WTDataGridView implementor as WTDataBound type object baseclass for Entities.
        /// </summary>
        public virtual WTDataBound SelectedWTDataBoundEntity
        {
            get
            {
                if (SelectedRows.Count > 0)
                {
                    return (WTDataBound)(SelectedRows[0].DataBoundItem);
                }
                return null;
            }
        }

    }

    public class WTStringFilteredDataGridView : WTDataBoundDataGridView, IStringFiltered
    {
        private string _filter;

        public virtual string filter
        {
            get { return _filter; }
            set
            {
                // Filtering re-runs only on a real change. The constructor's assignment of ""
                // differs from the initial null and so filters once.
                if (_filter != value)
                {
                    _filter = value;
                    Counter = Filter(rowVisible);
                }
            }
        }

        public WTStringFilteredDataGridView()
        {
            filter = "";
        }

        protected virtual bool rowVisible(DataGridViewRow dgr)
        {
            return true;
        }
    }

}
