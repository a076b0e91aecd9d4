/*
 * Grid base that reloads its rows by running the SQL built by its criteria set, plus the tool,
 * part and machine grids and criteria sets built on it. Each criteria set's Query picks a
 * template, sometimes by which criteria carry values, and inserts base.Query or FilterString at
 * its {0}. FilterRows fetches that query on every refresh, and LoadData(string) is the hook
 * derived grids override to change the table before binding.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Pipeline;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.Controls.Search;

namespace GalviDex.Platform.Controls
{
    public class WTDGVMultiQueryDataGridView : WTDGVCriteriaSetDataGridView
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reloads the DataSource (DS) with the query of the CriteriaSet, unless the data filter is suspended,
        /// then re-applies the sort order and restores the position in the list.
        /// </summary>
        /// <param name="rowVisible">Not used; the rows are filtered by the query.</param>
        /// <returns>The number of rows in the DataSource.</returns>
        protected override int FilterRows(Predicate<DataGridViewRow> rowVisible)
        {
            // Preset to the current row count so that a suspended filter reports the rows already
            // shown.
            Counter = DS?.Count ?? 0;
            if (!DataFilterSuspended)
            {
                // DS is cleared before loading, so a load that binds nothing leaves it null, and
                // the check below turns that into 0 rows.
                DS = null;
                SaveDataListPosition();
                OnFiltering();
                // The criteria set is expected to be a DGVQueryBaseCriteriaSet; its Query supplies
                // the complete SQL.
                LoadData((CriteriaSet as DGVQueryBaseCriteriaSet).Query);

                if (DS == null) return 0; // CriteriaSet does not return a valid DataTable
                // The sort order is set on the new DS because the previous one was dropped above.
                if (SortBy.Length > 0)
                    DS.Sort = SortBy;

                RestoreDataListPosition();
                Counter = DS.Count;
                log.Debug(string.Format("Filtered {0} rows", Counter));
            }
            return Counter;
        }

        protected virtual void LoadData(string query)
        {
            // Opens the query through the default data provider and passes the table to the base
            // LoadData; overrides can change or skip that.
            LoadData(WTDataProvider.GetDefaultInstance().OpenDataTable(query));
        }

        /// <summary>
        /// Empty, so this overload loads nothing; this grid's rows come through FilterRows.
        /// </summary>
        public override void LoadData(WTDataProvider wtdp = null)
        {
        }
    }

    [ToolboxBitmap(typeof(DataGridView))]
    public class WTToolsDataGridView : WTDGVMultiQueryDataGridView
    {
        public int CurrentToolNr
        {
            get
            {
                // Returns 0 without a selection; otherwise reads the colNr cell of the current
                // row.
                if (!IsItemSelected)
                {
                    return 0;
                }
                return Convert.ToInt32(CurrentRow.Cells[Columns["colNr"].Index].Value);
            }
        }
    }

    public class ToolSelectionCriteriaSet : DGVQueryBaseCriteriaSet
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public override string Query
        {
            get
            {
                string path;

                // Contains is checked before the indexer, so a set without these criteria still
                // picks a template. Example: RCState with a value and no MatClassNr selects
                // S_ToolsByRCState.
                bool hasRCState = Contains("RCState") && this["RCState"].HasValue;
                bool hasMatCls = Contains("MatClassNr") && this["MatClassNr"].HasValue;

                // set find path for ToolList query

                if (hasRCState && hasMatCls)
                {
                    log.Debug(string.Format("Searching by RC & MatClass"));
                    path = WTDataProvider.GetDefaultInstance().GetQuery.S_ToolsByMatClassAndRCState();
                }
                else if (hasRCState)
                {
                    log.Debug(string.Format("Searching by RC"));
                    path = WTDataProvider.GetDefaultInstance().GetQuery.S_ToolsByRCState();
                }
                else if (hasMatCls)
                {
                    log.Debug(string.Format("Searching by MatClass"));
                    path = SQLQueries.ToolsByMatClass;
                }
                else
                {
                    log.Debug(string.Format("Searching without RC and MatClass"));
                    path = SQLQueries.Tools;
                }

                // The chosen template receives base.Query at {0}.
                return string.Format(path, base.Query);
            }
        }
    }

    public class ToolForActivePartCriteriaSet : DGVQueryCriteriaSet
    {
        public ToolForActivePartCriteriaSet() : base()
        {
            QueryTemplate = SQLQueries.ToolsForActivePart;
        }
    }

    [ToolboxBitmap(typeof(DataGridView))]
    public class WTPartsDataGridView : WTDGVMultiQueryDataGridView
    {
        public int CurrentPartID
        {
            get
            {
                if (!IsItemSelected)
                {
                    return 0;
                }
                // Reads colID of the current row, or returns 0 without a selection.
                return Convert.ToInt32(CurrentRow.Cells[Columns["colID"].Index].Value);
            }
        }
    }

    public class PartSelectionCriteriaSet : DGVQueryBaseCriteriaSet
    {

        public override string Query
        {
            get
            {
                // set find path for PartList query
                string path = SQLQueries.Parts;
                return string.Format(path, base.Query);
            }
        }
    }

    public class PartByGroupCriteriaSet : DGVQueryBaseCriteriaSet
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public override string Query
        {
            get
            {
                // set find path for PartList query

                Criterion rcStateCriterion = Contains("RCState") ? (Criterion)this["RCState"] : null;
                bool isRC = rcStateCriterion != null && rcStateCriterion.HasValue;

                Criterion accountCriterion = Contains("AccountNr") ? (Criterion)this["AccountNr"] : null;
                bool withAccount = accountCriterion != null && accountCriterion.HasValue;

                // An absent AccountTypeNr counts as 0; a present one must be an IntValueCriterion.
                int AccountTypeNrCriterium = Contains("AccountTypeNr") ? ((IntValueCriterion)this["AccountTypeNr"]).Value : 0;

                log.Debug(string.Format("isRC={0}, isAccountNr={1}, accountTypeNr={2}", isRC, withAccount, AccountTypeNrCriterium));
                string path;
                // With RC state and an account, type 1 picks an on-stock template and any other
                // type a not-on-stock one. Without an account, RC picks all accounts and no RC
                // picks PartsOfOwner. Example: RC, AccountNr and AccountTypeNr 2 give
                // S_PartsOfGroupByRCAndNotOnStock.
                if (isRC)
                {
                    if (withAccount)
                    {
                        if (AccountTypeNrCriterium == 1) path = WTDataProvider.GetDefaultInstance().GetQuery.S_PartsOfGroupByRCAndOnStock();
                        else path = WTDataProvider.GetDefaultInstance().GetQuery.S_PartsOfGroupByRCAndNotOnStock();
                    }
                    else path = WTDataProvider.GetDefaultInstance().GetQuery.S_PartsOfGroupByRCAndAllAccounts();
                }
                else
                {
                    if (withAccount)
                    {
                        if (AccountTypeNrCriterium == 1) path = SQLQueries.PartsOfGroupByNoRCAndOnStock;
                        else path = SQLQueries.PartsOfGroupByNoRCAndNotOnStock;
                    }
                    else path = SQLQueries.PartsOfOwner;
                }

                return string.Format(path, base.Query);
            }
        }
    }

    public class MachinesForToolsCriteriaSet : DGVQueryBaseCriteriaSet
    {

        public override string Query
        {
            get
            {
                // FilterString is appended after " AND ", or nothing is added when it is empty.
                return string.Format(SQLQueries.MachinesForTools, FilterString.Length > 0 ? (" AND " + FilterString) : "");
            }
        }

        public MachinesForToolsCriteriaSet() : base()
        {
        }
    }
}
