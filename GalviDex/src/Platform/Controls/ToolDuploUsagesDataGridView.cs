/*
 * Grid of tool duplo usages loaded from the S_ToolDuplosUsage template, with accessors for the
 * selected job and its How cell. After each data-source change it replaces the Status column with
 * process status text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.WTEntities;
using GalviDex.Platform.WTProcess;
using static GalviDex.Base.WTDataProvider;

namespace GalviDex.Platform.Controls.WTProcess
{
    public class ToolDuploUsagesDataGridView : WTDGVMultiQueryDataGridView
    {
        public int CurrentJobId => CurrentNr;

        /// <summary>
        /// Empty string when no row is selected or the cell is null; assignments are ignored
        /// without a selection.
        /// </summary>
        public string CurrentHow // "FixPlace"
        {
            get
            {
                if (!IsItemSelected) return "";
                return CurrentRow.Cells["How"].Value?.ToString() ?? "";
            }
            set
            {
                if (IsItemSelected) CurrentRow.Cells["How"].Value = value;
            }
        }

        public string How(int index) // "FixPlace"
        {
            // Out-of-range indexes and null cells give an empty string instead of an exception.
            if (RowCount <= 0 || index < 0 || index >= RowCount)
            {
                return "";
            }

            if (Rows[index].Cells["How"].Value == null)
            {
                return "";
            }

            return Rows[index].Cells["How"].Value.ToString();
        }

        /// <summary>
        /// Just a convenient way to cast the DVCriteriaSet to the right type
        /// </summary>
        public DGVQueryCriteriaSet DGVCriteriaSet => DVCriteriaSet as DGVQueryCriteriaSet;

        public ToolDuploUsagesDataGridView() : base()
        {
            // Without a WTDP the template is left null.
            DVCriteriaSet = new DGVQueryCriteriaSet(false) { QueryTemplate = WTDataProvider.WTDP?.GetQuery.S_ToolDuplosUsage() };
            DataSourceChanged += OnDataSourceChanged;
        }

        private void OnDataSourceChanged(object sender, EventArgs eventArgs)
        {
            if (DT?.Rows == null) return;

            // Visualize process status instead of the destination status
            foreach (DataRow row in DT.Rows)
            {
                // JobType values not defined in JTNr fall back to job type 1. The Status
                // characters at positions 1 and 2 are parsed as the status number, e.g. "S23"
                // gives 23, so each Status needs at least three characters with digits there.
                int jobtype = GetFieldValue<int>(row, "JobType");
                row["Status"] = Platform.WTProcess.Base.GetStatusText(
                    (JTNr)(Enum.IsDefined(typeof(JTNr), jobtype) ? jobtype : 1),
                    Convert.ToInt32(row["Status"].ToString().Substring(1, 2)),
                    COMPLETION.Done);
            }
        }
    }
}
