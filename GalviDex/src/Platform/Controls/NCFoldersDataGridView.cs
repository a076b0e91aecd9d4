/*
 * Grids and criteria sets for NC folders, NC folder files, NC tool lists and location places. Each
 * criteria set turns its filter into full SQL through Query, which the multi-query grid base runs
 * on every refresh. FindLocationPlaceDataGridView hooks into that load to lay calculated net-list
 * placements over the rows before binding.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.Controls.Search;
using GalviDex.Platform.WTEntities;
using static GalviDex.Base.WTDataProvider;


namespace GalviDex.Platform.Controls
{
    [ToolboxBitmap(typeof(DataGridView))]
    [DefaultProperty("Dock")]
    [AutoRefresh]
    public class NCFoldersDataGridView : WTDGVMultiQueryDataGridView
    {
        public NCFoldersDataGridView() : base() { }

        /// <summary>
        /// Sets captions for columns 1 to 4 from AppSettings and leaves column 0 unchanged; the
        /// grid must already have at least five columns.
        /// </summary>
        public void InitializeHeaderCaptions()
        {
            var settings = AppSettings.GetInstance();
            Columns[1].HeaderText = settings.NCFNameH;
            Columns[2].HeaderText = settings.NCFDescript1H;
            Columns[3].HeaderText = settings.NCFDescript2H;
            Columns[4].HeaderText = settings.NCFDescript3H;
        }
    }

    [ToolboxBitmap(typeof(DataGridView))]
    [DefaultProperty("Dock")]
    [AutoRefresh]
    public class FindLocationPlaceDataGridView : WTDGVMultiQueryDataGridView
    {
        /// <summary>
        /// When set, rows whose place id equals a NewPlace in this list get their tool fields
        /// replaced before display.
        /// </summary>
        public System.Collections.Generic.IEnumerable<NettoCalcDuplo> CalculatedNetListData = null;

        /// <summary>
        /// The table is bound only when the LocationId criterion has a value; otherwise DS stays
        /// null and the base FilterRows returns 0.
        /// </summary>
        protected override void LoadData(string query)
        {
            DataTable dt = WTDataProvider.GetDefaultInstance().OpenDataTable(query);
            if (CalculatedNetListData != null)
            {
                AddTemporaryNetListToolDuplos(dt);
            }

            if (DVCriteriaSet["LocationId"].HasValue)
            {
                LoadData(dt);
            }
        }

        private void AddTemporaryNetListToolDuplos(DataTable openDataTable)
        {
            // Adds DAction to the freshly opened table; the query result must already hold the Id,
            // CurTool, Nr, ToolDescript and ToolSize columns written below.
            openDataTable.Columns.Add("DAction", typeof(int));
            foreach (DataRow row in openDataTable.Rows)
            {
                int locationPlaceId = row.Field<int>("Id");
                row.SetField("DAction", (int)DAction.Undefined);

                // An empty place keeps DAction Undefined.
                if (locationPlaceId == 0)
                {
                    // empty place
                    continue;
                }

                // The first entry with a matching NewPlace wins; rows without a match keep their
                // queried values and DAction Undefined.
                var data = CalculatedNetListData.FirstOrDefault(d => d.NewPlace == locationPlaceId);
                if (data == null)
                {
                    continue;
                }

                row.SetField("DAction", data.DAction);
                row.SetField("CurTool", data.ToolNr);
                row.SetField("Nr", data.DuploNr);
                row.SetField("ToolDescript", data.Descript);
                row.SetField("ToolSize", data.Size);
            }
        }
    }

    #region CriteriaSets

    public class NCFolderSearchCriteriaSet : DGVQueryBaseCriteriaSet
    {
        /// <summary>
        /// Two-stage format: the user id fills the template's first slot and the literal "{0}"
        /// fills its second, leaving a placeholder that Query fills later. The user id is fixed
        /// when the set is constructed.
        /// </summary>
        private string preparedQuery = string.Format(
            WTDataProvider.GetDefaultInstance().GetQuery.S_NCFolderSearch(),
            WTTechApplication.appUser.AppUserId,
            /*{0}*/"{0}");
            
        public override string Query
        {
            get
            {
                return string.Format(preparedQuery, base.Query);
            }
        }
    }

    public class NCFolderFileSearchCriteriaSet : DGVQueryBaseCriteriaSet
    {
        private string preparedQuery = string.Format(
            WTDataProvider.GetDefaultInstance().GetQuery.S_NCObjectsFileSearch(),
            WTTechApplication.appUser.AppUserId,
            /*{0}*/"{0}");
            
        public override string Query
        {
            get
            {
                // An empty FilterString inserts nothing; otherwise it is appended after " AND ".
                return string.Format(preparedQuery, FilterString.Length > 0 ? (" AND " + FilterString) : "");
            }
        }
    }

    public class NCToolListsCriteriaSet : DGVQueryCriteriaSet
    {
        public NCToolListsCriteriaSet(bool CombineWithOr = false) : base(CombineWithOr) 
        {
            QueryTemplate = SQLQueries.NCToolLists;
        }

        public bool UseMachineType
        {
            // True only while the template is exactly the machine-type query; setting false
            // restores NCToolLists.
            get => QueryTemplate == SQLQueries.NCToolListsForMachineType;
            set { QueryTemplate = value ? SQLQueries.NCToolListsForMachineType : SQLQueries.NCToolLists; }
        }

    }

    #endregion
}
