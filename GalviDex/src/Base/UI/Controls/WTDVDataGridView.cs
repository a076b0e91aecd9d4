using Utils.Logging;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base.UI.Search;
using System;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Uses a DataView as the underlying data source.
    /// </summary>
    public class WTDVDataGridView : WTDataBoundDataGridViewBase
    {

        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        private DataTable _DT;

        /// <summary>
        /// Overrides the DataTable. Assigning the DataTable creates or destroys the dataview.
        /// </summary>
        public virtual DataTable DT
        {
            get
            {
                return _DT;
            }
            set
            {
                if (_DT != value)
                {
                    _DT = value;
                    if (value == null)
                    {
                        DV = null;
                        return;
                    }
                    DV = _DT.DefaultView;
                }
            }
        }


        /// <summary>
        /// Protects the DataView from modification via DataSource.
        /// </summary>
        protected virtual DataView DV { get; set; }

        /// <summary>
        /// Provides access to the DataView.
        /// </summary>
        protected virtual DataView DS
        {
            get
            {
                return DataSource as DataView;
            }
            set
            {
                DataSource = value;
            }
        }


        /// <summary>
        /// CriteriaSet of FilterCriterions
        /// </summary>
        [Browsable(false)]
        public virtual FilterCriteriaSet CriteriaSet { get; set; }

        /// <summary>
        /// Specifies the column names to sort by.
        /// </summary>
        public virtual string SortBy { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public WTDVDataGridView() : base()
        {
            ColumnHeadersVisible = true;
            MultiSelect = false;
            SortBy = "";
        }

        /// <summary>
        /// Sets CriteriaSet
        /// </summary>        
        /// <param name="criteriaSet">criteria set</param>
        protected void InitializeInstance(FilterCriteriaSet criteriaSet)
        {
            CriteriaSet = criteriaSet;
            CriteriaSet.FilteringRequested += CriteriaSet_FilteringRequested;
        }

        /// <summary>
        /// Assign data filtering method to FilteringRequested event of FilterCriteriaSet
        /// </summary>
        protected virtual void CriteriaSet_FilteringRequested(object sender, System.EventArgs e)
        {
            Counter = Filter(rowVisible);
        }

        /// <summary>
        /// Dummy method. Rows are filtered within FilterCriteria.
        /// </summary>
        protected virtual bool rowVisible(DataGridViewRow dgr)
        {
            return true;
        }

        /// <summary>
        /// Sets the DataView's RowFilter to the RowFilter determined by the FilterCriteriaSet. Wraps the possible exceptions into WTDataException and throws it.
        /// </summary>
        protected override int FilterRows(System.Predicate<DataGridViewRow> rowVisible)
        {
            if (!DataFilterSuspended)
            {
                DS = DV;
                if (DS == null)
                {
                    Counter = 0;
                    return Counter;
                }

                SaveDataListPosition();
                log.Debug("Filtering data using expression:'{0}'", CriteriaSet.FilterString);
                OnFiltering();

                SetRowFilter(CriteriaSet.FilterString);
                if (SortBy.Length > 0)
                {
                    DS.Sort = SortBy;
                }

                RestoreDataListPosition();

                Counter = DS.Count;
                log.Debug("Filtered {0} rows", Counter);
            }

            return Counter;
        }

        public void SetRowFilter(string rowFilter)
        {
            try
            {
                if (DS != null)
                {
                    DS.RowFilter = rowFilter;
                }
            }
            catch (System.Exception ex)
            {
                throw new WTDataException(string.Format("Error while setting RowFilter for DataView: '{0}'", rowFilter), ex);
            }
        }

        /// <summary>
        /// Saving the data list position prior to data binding.
        /// </summary>
        protected virtual void SaveDataListPosition() { /* NO CURRENCY MANAGER BY DEFAULT */ }

        /// <summary>
        /// Restoring the data list position after data binding.
        /// </summary>
        protected virtual void RestoreDataListPosition() { /* NO CURRENCY MANAGER BY DEFAULT */ }

        /// <summary>
        /// Loads the provided DataTable as a Datasource.
        /// </summary>
        /// <param name="dt">DataTable</param>
        public virtual void LoadData(DataTable dt)
        {
            DT = dt;
            DS = DV;
            Counter = DV?.Count ?? 0;
        }        
    }
}
