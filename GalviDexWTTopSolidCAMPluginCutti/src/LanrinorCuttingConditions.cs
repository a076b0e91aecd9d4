using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Platform;
using GalviDex.Platform.WTEntities;
using GalviDex.WTTopSolidCAM.Plugin.CuttingConditions;
using TopSolid.Cam.NC.Kernel.TX;

namespace GalviDex.WTTopSolidCAM.Plugin.Dialogs
{
    /// <summary>
    /// The choice of cutting conditions for CuttingConditionsUI: shows the program's cut data in its
    /// cut-data grid and returns the chosen row as CuttingConditionsDB maps it.
    /// </summary>
    public static class LanrinorCuttingConditions
    {
        /// <summary>The chosen cut data as cutting-condition properties, or null on Cancel. The host's
        /// present conditions (inProperties) are not used.</summary>
        public static ObjectDictionary GetCuttingConditions(ObjectDictionary inProperties)
        {
            CutDataList cutData = CutDataSource.Load();
            using (var form = new CutDataChoiceForm(cutData))
            {
                if (form.ShowDialog() != DialogResult.OK || form.Choice == null)
                    return null;
                var store = new CuttingConditionsDB();
                store.MakeCuttingConditionsDataStore(new[] { form.Choice });
                return store.GetIndex(0);
            }
        }
    }

    /// <summary>The cut data in the program's grid, with OK and Cancel (a double-click is OK).</summary>
    public class CutDataChoiceForm : Form
    {
        private readonly WTCutDataGridView grid;

        public CutDataChoiceForm(CutDataList cutData)
        {
            Text = "LanriNor cutting conditions";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(980, 300);
            MinimizeBox = false;
            ShowInTaskbar = false;

            grid = new WTCutDataGridView { Name = "dgvCutData", Dock = DockStyle.Fill, ValueMember = "Nr" };
            var ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Width = 90 };
            var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 90 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36, Padding = new Padding(4) };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            // The grid's 16-pixel rows are too low for Mono, which then draws no cell text.
            grid.RowTemplate.Height = Math.Max(grid.RowTemplate.Height, TextRenderer.MeasureText("Xg", grid.RowsDefaultCellStyle.Font ?? grid.Font).Height + 4);
            grid.DataSource = cutData.ToList();
            grid.SelectionChanged += (s, e) => ok.Enabled = grid.IsItemSelected;
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && grid.IsItemSelected) ok.PerformClick(); };
        }

        /// <summary>The grid of the cut data (the user's choice is its selected row).</summary>
        public WTCutDataGridView Grid => grid;

        /// <summary>The selected cut data, or null.</summary>
        public CutData Choice => grid.IsItemSelected ? grid.SelectedRows[0].DataBoundItem as CutData : null;
    }
}
