/*
 * Default cell styles for the grids. The base style sets middle-left alignment, a white
 * background, system selection colors, no wrapping and the general "G" format. The derived style
 * changes only the background, to a light gray, for use on even rows.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// DataGridVew cell style
    /// </summary>
    public class WTDataGridViewCellStyle : DataGridViewCellStyle
    {
        public WTDataGridViewCellStyle()
        {
            Alignment = DataGridViewContentAlignment.MiddleLeft;
            BackColor = Color.White;
            // Each style instance creates its own 8.25-point regular font.
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = SystemColors.ControlText;
            SelectionBackColor = SystemColors.Highlight;
            SelectionForeColor = SystemColors.HighlightText;
            WrapMode = DataGridViewTriState.False;
            Format = "G";
        }
    }


    /// <summary>
    /// DataGridVew style for even rows
    /// </summary>
    public class WTDataGridViewEvenRowsCellStyle : WTDataGridViewCellStyle
    {
        public WTDataGridViewEvenRowsCellStyle()
        {
            BackColor = Color.WhiteSmoke;
        }
    }

}
