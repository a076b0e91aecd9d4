/*
 * Column whose cell template is a WTDataGridViewTextBoxSpanCell, so new rows get that cell type.
 */
namespace GalviDex.Base.UI.Controls
{
    using System.Windows.Forms;

    public class WTDataGridViewTextBoxSpanColumn : DataGridViewColumn
    {
        public WTDataGridViewTextBoxSpanColumn() : base(new WTDataGridViewTextBoxSpanCell()) { }
    }
}
