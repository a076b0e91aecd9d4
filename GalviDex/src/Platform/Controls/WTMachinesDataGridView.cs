/*
 * Machines grid bound to a fixed query sorted by name. It reads the selected machine number from
 * SelectedValue and can move the selection to a given machine.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Search;


namespace GalviDex.Platform.Controls
{
    [ToolboxBitmap(typeof(DataGridView))]
    [DefaultProperty("Dock")]
    public class WTMachinesDataGridView : WTDGVCriteriaSetDataGridViewSimple
    {

        private const string GenericMachinesQuery = "SELECT Nr, Name, Rem, DisableTools, DisableToolLists FROM Machines ORDER BY Name;";

        public int CurrentMachineNr
        {
            get
            {
                if (!IsItemSelected)
                    return 0;

                return Convert.ToInt32(SelectedValue);
            }
        }

        public WTMachinesDataGridView() : base()
        {
            SQL = GenericMachinesQuery;
        }

        public void SelectMachineInList(int machineNr)
        {
            // Scans every row, so the last row whose Nr equals machineNr becomes current, at its
            // first visible column. With no match the selection stays as it was. Nr must hold a
            // boxed int for the cast.
            foreach (DataGridViewRow row in Rows)
            {
                if ((int)(row.DataBoundItem as DataRowView)["Nr"] == machineNr)
                {
                    CurrentCell = row.Cells[FirstVisibleColIndex];
                }
            }
        }

    }
}
