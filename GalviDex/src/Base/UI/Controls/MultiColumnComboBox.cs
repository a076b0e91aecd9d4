using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Control for displaying values in columns in dropdown box. 
    /// </summary>
    public class MultiColumnComboBox : OwnerDrawnWTComboBox
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

        /// <summary>
        /// Separator in a string of column names and widths.
        /// </summary>
        private const char ColSplitSeparator = ';';

        /// <summary>
        /// Sum of the column widths.
        /// </summary>
        private float TotalColumnsWidth;

        /// <summary>
        /// Columns widths in pt (not pixel) something like this; c1Wpt; c2Wpt; c3Wpt; cnWpt;
        /// </summary>
        [Description("Semicolon separated list of widths of dropdown columns for displayed properties of DataSource. Must correspond to provided ColumnNames. Ex: 5.5;12;50;")]
        [Category("Layout")]
        public string ColumnWidths { get; set; }

        private System.Drawing.SolidBrush foreColorBrush;

        /// <summary>
        /// Columns names something like this: cn1;cn2;cnN;
        /// </summary>
        [Description("Semicolon separated list of properties of DataSource displayed in dropdown, overrides DisplayMember value.")]
        [Category("Data")]
        public string ColumnNames { get; set; }

        /// <summary>
        /// Display ValueMember column on bold.
        /// </summary>
        [Description("If true, display ValueMember column in bold.")]
        [Category("Appearance")]
        public bool DisplayValueMemberAsBold { get; set; }

        /// <summary>
        /// Determines the mode by which a column automatically adjusts its width. DataGridViewAutoSizeColumnsMode
        /// Only DataGridViewAutoSizeColumnsMode.Fill and DataGridViewAutoSizeColumnsMode.AllCells modes are supported. Default is Fill mode.
        /// </summary>
        [Description("Gets or sets the mode by which the column automatically adjusts its width. Only AllCells, and Fill enumeration values are supported. Default is Fill mode, means using of explicitly provided ColumnWidths.")]
        [Category("Appearance")]
        public DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }

        /// <summary>
        /// Display vertical line to separate display columns in drop dawn
        /// </summary>
        [Description("If true, dividing separators between columns are displayed")]
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool DisplayColumnSeparator { get; set; }

        /// <summary>
        /// Pen instance with GrayText brush is used to draw vertical separator lines.
        /// </summary>
        private Pen linePen = new Pen(SystemColors.GrayText);

        /// <summary>
        /// Array of columns widths. Initialized from ColumnWidths property string.
        /// </summary>
        private float[] columnWidths = new float[] { };

        /// <summary>
        /// Array of columns names to be displayed in dropdown. Initialized from ColumnNames property string.
        /// </summary>
        private string[] columnNames = new string[] { };
        
        /// <summary>
        /// Index of column in columnNames array where ValueMember is specified. 
        /// </summary>
        private int valueMemberColumnIndex = -1;

        /// <summary> 
        /// Default constructor, initializes default property values for new object instance.
        ///</summary> 
        public MultiColumnComboBox()
        {
            MeasureItem += MultiColumnComboBox_MeasureItem;
            DroppedDown += MultiColumnComboBox_DroppedDown;
            ValueMemberChanged += MultiColumnComboBox_ValueMemberChanged;
            DataSourceChanged += MultiColumnComboBox_DataSourceChanged;

            ColumnNames = "";
            ColumnWidths = "";
            DisplayValueMemberAsBold = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DisplayColumnSeparator = true;

            foreColorBrush = new SolidBrush(ForeColor);
        }

        private void MultiColumnComboBox_DataSourceChanged(object sender, EventArgs e)
        {
            if (ColumnWidths == String.Empty)
            {
                EvaluateComboBoxWidths();
            }
            InitializeColumns();
            if (DisplayValueMemberAsBold) {
                InitializeValueMemberColumn();
            }
            DropDownWidth = (int)CalculateTotalWidth();
        }

        void MultiColumnComboBox_ValueMemberChanged(object sender, EventArgs e)
        {
            if (DisplayValueMemberAsBold) {
                InitializeValueMemberColumn();
            }
        }
        
        void MultiColumnComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.AllCells)
            {
                for (int i = 0; i < columnNames.Length; i++)
                {
                    string text = Convert.ToString(FilterItemOnProperty(Items[e.Index], columnNames[i]));
                    SizeF size = e.Graphics.MeasureString(text, Font);
                    columnWidths[i] = Math.Max(columnWidths[i], size.Width);
                }
            }
            e.ItemWidth = DropDownWidth;
        }

        void MultiColumnComboBox_DroppedDown(object sender, EventArgs e)
        {
        }

        private void InitializeColumns()
        {
            TotalColumnsWidth = 0.0f;
            if (ColumnNames.Length > 0 && ColumnWidths.Length > 0)
            {
                columnNames = ColumnNames.Split(new char[] {ColSplitSeparator}, StringSplitOptions.RemoveEmptyEntries);
                string[] widths = ColumnWidths.Split(new char[] {ColSplitSeparator}, StringSplitOptions.RemoveEmptyEntries);
                if (widths.Length == columnNames.Length)
                {
                    columnWidths = new float[widths.Length];
                    for (int i = 0; i < widths.Length; i++)
                    {
                        columnWidths[i] = Convert.ToSingle(widths[i], System.Globalization.CultureInfo.InvariantCulture);
                        TotalColumnsWidth += columnWidths[i];
                    }
                }
                else
                    throw new ArgumentException("Number of column widths set by ColumnWidths property doesn't correspond with number of column names set by ColumnNames property");
            }

        }

        private void InitializeValueMemberColumn() {
            valueMemberColumnIndex = -1;
            for (int i = 0; i < columnNames.Length; i++) {
                if (columnNames[i].Equals(ValueMember)) {
                    valueMemberColumnIndex = i;
                    break;
                }
            }
        }

        private float CalculateTotalWidth()
        {
            int verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            if (DataSource is IList && (DataSource as IList).Count <= MaxDropDownItems)
            {
                verticalScrollBarWidth = 0;
            }
            if (DataSource is IListSource && (DataSource as IListSource).GetList().Count <= MaxDropDownItems)
            {
                verticalScrollBarWidth = 0;
            }
            // return the summa of the column widths for optimized dropdown width
            return TotalColumnsWidth + verticalScrollBarWidth;
        }

        /// <summary>
        /// Evaluate column widths according to max width of cell value
        /// </summary>
        public void EvaluateComboBoxWidths() {
            var columnNamesList = ColumnNames.Split(new char[]{ColSplitSeparator}, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (DataSource is DataTable) {
                // compute width for each column by searching for max cell width
                StringBuilder widths = new StringBuilder();
                DataTable table = (DataTable)DataSource;
                foreach (string colName in columnNamesList) {
                    int width = table.Rows.OfType<DataRow>().Max(row => (int?)(TextRenderer.MeasureText(row[colName].ToString(), Font).Width + 15)) ?? 0; // 15 padding
                    int finalWidth = (width > 50) ? width : 50; // min width 50
                    widths.Append(finalWidth);
                    if (colName != columnNamesList.Last()) {
                        widths.Append(ColSplitSeparator);
                    }
                }
                ColumnWidths = widths.ToString();
            }
            else { // user is responsible for setting width himself (e.g. in dev evnironment)
                ColumnWidths = string.Join(";", columnNamesList.Select(row => "120"));
            }
        }

        /// <summary>
        /// Replacement of DrawItemProc to draw columns
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void DrawItemProc(object sender, DrawItemEventArgs e)
        {
            DropDownItemStyle style = GetDropDownItemStyle(e.Index);
            e.DrawBackground();
            Rectangle r = e.Bounds;
            int left = 0;
            // draw only first column if ColumnNames are not specified
            if (columnNames.Length == 0)
            {
                r.X = this.ColumnPadding / 2;
                r.Y += this.RowPadding / 2;
                r.Width -= this.ColumnPadding;
                e.Graphics.DrawString(Convert.ToString(Items[e.Index]), Font, foreColorBrush, r, ItemStringFormat);
                return;
            }
            r.Y += this.RowPadding / 2;
            for (int i = 0; i < columnNames.Length; i++)
            {
                object o = FilterItemOnProperty(Items[e.Index], columnNames[i]);
                string text = o == null ? string.Empty : Convert.ToString(o);
                r.X = left + this.ColumnPadding / 2;
                r.Width = (int) columnWidths[i];
                left += r.Width + this.ColumnPadding;
                if (i == valueMemberColumnIndex) {
                    using(Font boldFont = new Font(style.Font, DisplayValueMemberAsBold ? FontStyle.Bold : FontStyle.Regular)) {
                        e.Graphics.DrawString(text, boldFont, style.Brush, r, ItemStringFormat);
                    }
                }
                else {
                    e.Graphics.DrawString(text, style.Font, style.Brush, r, ItemStringFormat);
                }
                if (DisplayColumnSeparator && i < columnNames.Length - 1)
                {
                    e.Graphics.DrawLine(linePen, left, r.Top - RowPadding / 2, left, r.Bottom);
                }
            }
        }

        /// <summary>
        /// Free resources used by control instance.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            if (linePen != null) {
                linePen.Dispose();
            }
            if (foreColorBrush != null) {
                foreColorBrush.Dispose();
            }
            // release other disposable objects
            base.Dispose(disposing);
        }
    }
}
