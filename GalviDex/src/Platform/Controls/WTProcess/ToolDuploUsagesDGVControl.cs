/*
 * Hosts the usage grid and adjusts its columns at runtime. The constructor lets users resize
 * columns, reloads their widths and saves them on dispose, and shows the end date with the short
 * "g" format. On each grid resize, the Ident column takes up any spare width.
 * SetColumnIdVisibility and SetColumnLocationNameVisibility show or hide single columns.
 */
using System.Linq;

namespace GalviDex.Platform.Controls.WTProcess {
    public partial class ToolDuploUsagesDGVControl: System.Windows.Forms.UserControl {
        public ToolDuploUsagesDGVControl() {
            InitializeComponent();

            wtDgvUsage.AllowUserToResizeColumns = true;
            wtDgvUsage.SaveColumnWidthsOnDispose = true;
            // For DateTime values, "g" overrides the "G" format set in the designer styles, but
            // only in the EndDate column.
            wtDgvUsage.CellFormatting += (_, e) => {
                if(e.ColumnIndex == colEndDate.Index) {
                    e.CellStyle.Format = "g";
                }
            };

            wtDgvUsage.LoadColumnWidths();
            wtDgvUsage.SizeChanged += WtDgvUsageOnSizeChanged;
        }

        private void WtDgvUsageOnSizeChanged(object a, System.EventArgs ea) {
            var visibleColumns = wtDgvUsage.Columns.Cast<System.Windows.Forms.DataGridViewColumn>()
                .Where(c => c.Visible && c.Name != colIdent.Name)
                .ToList();
            
            var width = visibleColumns.Sum(c => c.Width);
            // For example, take a grid width of 443 with zero padding and five other visible
            // columns that total 365. Then width2 = 443 - 3 = 440, and Ident becomes 75 wide.
            var width2 = wtDgvUsage.Width - wtDgvUsage.Padding.Left - wtDgvUsage.Padding.Right - (visibleColumns.Count - 2) - wtDgvUsage.DefaultCellStyle.Padding.Horizontal;

            // If the other columns already fill or overflow the grid, Ident keeps its current
            // width, so this handler never shrinks it.
            if(width < width2) {
                colIdent.Width = width2 - width;
            }            
        }

        public void SetColumnIdVisibility(bool visible) {
            SetColumnVisibility(colId, visible);
        }


        public void SetColumnLocationNameVisibility(bool visible) {
            SetColumnVisibility(colLocationName, visible);
        }

        private void SetColumnVisibility(System.Windows.Forms.DataGridViewColumn col , bool visible) {
            col.Visible = visible;
        }
    }
}
