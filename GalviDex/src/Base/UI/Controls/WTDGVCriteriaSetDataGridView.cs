using Utils.Logging;
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using GalviDex.Base.UI.Search;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Uses a SelectionCriteriaSet as the FilterCriteriaSet to bind the DataView representing Data to the underlying DataList
    /// </summary>
    public class WTDGVCriteriaSetDataGridView : WTDVDataGridView
    {



        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Gets or sets the SQL statement used to load the data.
        /// </summary>
        public string SQL { get; set; } = "";

        public int CurrentNr
        {
            get
            {
                if(!IsItemSelected)
                {
                    return 0;
                }
                return Convert.ToInt32(CurrentRow.Cells[ValueMemberColumnName].Value);
            }
        }
        
        /// <summary>
        /// Sets the FilterCriteria for this control. The default implementation used this.CriteriaSet.  
        /// </summary>     
        [Browsable(false)]
        public DGVSelectionCriteriaSet DVCriteriaSet { get => CriteriaSet as DGVSelectionCriteriaSet;
            set
            {
                if(DVCriteriaSet != null)
                {
                    DVCriteriaSet.FilteringRequested -= CriteriaSet_FilteringRequested;
                }
                CriteriaSet = value;
                if(value != null)
                {
                    CriteriaSet.FilteringRequested += CriteriaSet_FilteringRequested;
                }
            }
        }

        public virtual string ValueMemberColumnName { get; set; } = "colID";
 

        /// <summary>
        /// Ctor
        /// </summary>
        public WTDGVCriteriaSetDataGridView() : base()
        {
            AllowUserToResizeColumns = false;
        }

        /// <summary>
        /// Loads data
        /// </summary>
        public override void LoadData(WTDataProvider wtdp = null)
        {
            if (DataLoadSuspended)
            {
                log.Debug("Datasource loading skipped - data loading suspended");
                return;
            }
            LoadData((wtdp ?? WTDataProvider.WTDP).OpenDataTable(SQL));
        }
    }

    /// <summary>
    /// Simple Data View implementation
    /// </summary>    
    public class WTDGVCriteriaSetDataGridViewSimple : WTDGVCriteriaSetDataGridView
    {
        public WTDGVCriteriaSetDataGridViewSimple() : base()
        {
            DVCriteriaSet = new DGVSelectionCriteriaSet(false);
        }
    }
}
