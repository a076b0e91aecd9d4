/*
 * Owner-drawn list box that shows each bound item either as a single string or as several
 * fixed-width columns, each column showing one property of the item read by name. ColumnNames and
 * ColumnWidths are semicolon-separated strings that are parsed into parallel arrays only when
 * DataSource changes, so both must be set before the data source is assigned. When
 * DisplayValueMemberAsBold is on, the column whose name equals ValueMember is looked up so that
 * drawing can make it bold. Drawing walks the columns left to right, adding each width plus
 * padding to an x offset, and can draw separator lines between columns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Implements a ListBox, which can display multiple default or user defined columns.
    /// </summary>
    public class MultiColumnListBox : OwnerDrawnWTListBox
    {
        private const char ColSplitSeparator = ';';

        private Pen linePen = new Pen(SystemColors.GrayText);
        /// <summary>
        /// Built once in the constructor from the ForeColor at that moment; used only when no
        /// columns are configured.
        /// </summary>
        private SolidBrush foreColorBrush;
        /// <summary>
        /// Parallel to columnNames: index i holds the pixel width of the property named at index i.
        /// When both arrays are empty, each item is drawn as one string.
        /// </summary>
        private float[] columnWidths = new float[0];
        private string[] columnNames = new string[0];
        /// <summary>
        /// -1 means no column gets the value-member font; otherwise this is an index into
        /// columnNames.
        /// </summary>
        private int valueMemberColumnIndex = -1;

        /// <summary>
        /// Semicolon separated string of column names of displayed collection entities.
        /// </summary>        
        [Category("Data"), Description("Semicolon separated list of properties of DataSource displayed in dropdown, overrides DisplayMember value.")]
        public string ColumnNames { get; set; }


        /// <summary>
        /// Custom column widths of dropdown columns.
        /// Col widths are defined by users. Semicolon separated string of double values. 
        /// Must always correspond and follow ColumnNames, each one width for one column name
        /// </summary>        
        [Category("Layout"), Description("Semicolon separated list of widths of dropdown columns for displayed properties of DataSource. Must correspond to provided ColumnNames. Ex: 5.5;12;50;")]
        public string ColumnWidths { get; set; }

        /// <summary>
        /// If true, will bold the text value of ValueMember column. Value true should be used in case if in dropdown window, description of the entity is displayed, which is the column which will be made bold.
        /// </summary>        
        [Category("Appearance"), Description("If true, display ValueMember column in bold.")]
        public bool DisplayValueMemberAsBold { get; set; }


        /// <summary>
        /// If true, display separator in-between displayed dropdown columns. True by default
        /// </summary>
        [Category("Appearance"), Description("If true, dividing separators between columns are displayed")]
        [DefaultValue(true)]
        public bool DisplayColumnSeparator { get; set; }


        /// <summary>
        /// Ctor
        /// </summary>
        public MultiColumnListBox()
        {
            // Both handlers rebuild column state, since ValueMember and DataSource can be assigned
            // in either order.
            ValueMemberChanged += MultiColumnListBox_ValueMemberChanged;
            DataSourceChanged += MultiColumnListBox_DataSourceChanged;
            ColumnNames = "";
            ColumnWidths = "";
            DisplayValueMemberAsBold = false;
            DisplayColumnSeparator = true;
            foreColorBrush = new SolidBrush(ForeColor);
        }


        private void MultiColumnListBox_DataSourceChanged(object sender, EventArgs e)
        {
            InitializeColumns();
            if(DisplayValueMemberAsBold)
            {
                InitializeValueMemberColumn();
            }
        }


        private void MultiColumnListBox_ValueMemberChanged(object sender, EventArgs e)
        {
            // An empty ValueMember skips the lookup and leaves the previous index in place.
            if(DisplayValueMemberAsBold && !string.IsNullOrEmpty(ValueMember))
            {
                InitializeValueMemberColumn();
            }
        }


        private void InitializeColumns()
        {
            if (ColumnNames.Length > 0 && ColumnWidths.Length > 0)
            {
                // Empty entries are dropped, so a trailing separator as in "5.5;12;50;" does not
                // add a column.
                columnNames = ColumnNames.Split(new char[] { ColSplitSeparator }, StringSplitOptions.RemoveEmptyEntries);
                string[] widthsStrings = ColumnWidths.Split(new char[] { ColSplitSeparator }, StringSplitOptions.RemoveEmptyEntries);
                // Example: "Code;Name" with "50;120.5" gives names [Code, Name] and widths [50,
                // 120.5]; "Code;Name" with "50" throws below.
                if (widthsStrings.Length == columnNames.Length)
                {
                    columnWidths = new float[widthsStrings.Length];
                    for (int i = 0; i < widthsStrings.Length; i++)
                    {
                        // Invariant culture makes the dot the decimal mark whatever the user's
                        // locale is; text that is not a number throws a FormatException.
                        columnWidths[i] = Convert.ToSingle(widthsStrings[i], CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    throw new ArgumentException("Number of column widths set by ColumnWidths property doesn't correspond with number of column names set by ColumnNames property");
                }
            }
            else if (ColumnNames.Length == 0)
            {
                // Empty ColumnNames switches back to single-string drawing, whatever ColumnWidths
                // holds.
                columnNames = new string[0];
                columnWidths = new float[0];
            }
            else
            {
                // Reached only when names are set but widths are empty.
                throw new ArgumentException("ColumnWidths and ColumnNames must be set");
            }
        }


        private void InitializeValueMemberColumn()
        {
            // Reset before the search so that a ValueMember absent from columnNames leaves -1. The
            // comparison is ordinal and case-sensitive.
            valueMemberColumnIndex = -1;
            for(int i = 0; i < columnNames.Length; i++)
            {
                if(columnNames[i].Equals(ValueMember))
                {
                    valueMemberColumnIndex = i;
                    break;
                }
            }
        }

        
        /// <summary>
        /// Draws dropdown rows
        /// </summary>
        protected override void DrawItemProc(object sender, DrawItemEventArgs e)
        {
            // The background is drawn before the null check, so rows are still cleared and
            // highlighted when nothing is bound.
            e.DrawBackground();
            if(DataSource == null)
            {
                return;
            }

            var dropDownItemStyle = GetDropDownItemStyle(e.Index);
            var tempRect = e.Bounds;
            var xOffset = 0;

            if(columnNames.Length == 0)
            {
                // X is set to an absolute half padding rather than an offset from Bounds.X; the
                // width shrinks by the full padding to leave room on both sides.
                tempRect.X = ColumnPadding / 2; //starting point
                tempRect.Y += RowPadding / 2;
                tempRect.Width -= ColumnPadding;

                e.Graphics.DrawString(Convert.ToString(Items[e.Index]), Font, foreColorBrush, tempRect, ItemStringFormat);
                return;
            }

            // Guards against index -1, which the list can pass when it has no items.
            if(Items.Count > 0 && e.Index >= 0)
            {
                tempRect.Y += RowPadding / 2;

                for (int i = 0; i < columnNames.Length; i++)
                {
                    var value = FilterItemOnProperty(Items[e.Index], columnNames[i]);

                    string s = (value == null ? "" : Convert.ToString(value));
                    // Example with ColumnPadding 6 and widths 50 and 120: column 0 gets X 3 and
                    // width 50, and the offset becomes 56; column 1 gets X 59, and the offset
                    // becomes 182. The cast truncates, so 120.5 becomes 120.
                    tempRect.X = xOffset + (ColumnPadding / 2);
                    tempRect.Width = (int)columnWidths[i];
                    
                    xOffset += tempRect.Width + ColumnPadding;

                    if(i == valueMemberColumnIndex)
                    {
                        // A font is created per cell and disposed right after drawing. The bold
                        // style applies only while DisplayValueMemberAsBold is on.
                        using (Font tempFont = new Font(dropDownItemStyle.Font, DisplayValueMemberAsBold ? FontStyle.Bold : FontStyle.Regular))
                        {
                            e.Graphics.DrawString(s, tempFont, dropDownItemStyle.Brush, tempRect, ItemStringFormat);
                        }
                    } else
                    {
                        e.Graphics.DrawString(s, dropDownItemStyle.Font, dropDownItemStyle.Brush, tempRect, ItemStringFormat);
                    }

                    if (DisplayColumnSeparator && (i < (columnNames.Length - 1)))
                    {
                        // The separator sits at the offset just reached, the right edge of the
                        // finished column's padding. It runs from the row's top edge, undoing the
                        // RowPadding shift, down to the text rectangle's bottom. It is skipped
                        // after the last column.
                        e.Graphics.DrawLine(linePen, xOffset, tempRect.Top - (RowPadding / 2), xOffset, tempRect.Bottom);
                    }
                }
            }
        }
        

        /// <summary>
        /// Disposes the pen and brush this control created before running base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (linePen != null)
                linePen.Dispose();
            if (foreColorBrush != null)
                foreColorBrush.Dispose();
            base.Dispose(disposing);
        }
    }
}
