/*
 * Search dialog built around a data grid: the user selects a row, and the value in the grid's
 * ValueMember column is reported through events. On Load it wires up the grid's events, loads data
 * sources while grid data operations are suspended, then loads, filters and updates the action
 * buttons. OK goes through the base btnOK_ClickedProc, which raises DataChanged and quits; Cancel
 * raises Cancelled and quits. A subclass must assign dgv_Entities before Load, because Load,
 * SelectedValue and the other handlers use it without a null check.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Forms;
using GalviDex.Shared;

namespace GalviDex.Base.UI.Search
{
    [SuppressMessage("Usage", "CC0021:Use nameof")]
    public partial class WTSearchForm : WTSearchFormBase
    {
        /// <summary>
        /// Implementation base is expected to return relevant ReportTreeLocation
        /// </summary>
        protected override string ReportTreeLocation => throw new NotImplementedException("Relevant ReportTreeLocation must be defined explicitly");

        public WTSearchForm()
        {
            // Set before InitializeComponent, so a search form closes on quit unless a caller
            // enables hiding later.
            HideOnQuit = false;
            InitializeComponent();
            Titlebar.Print = true;
            WTViewContainer.BackColor = UIConstants.Colors.Forms.MainBackgroundColor;
        }

        /// <summary>Local tooltip. If not set then default tooltip of WTApp is used</summary>
        public ToolTip SearchToolTip { get; set; }

        /// <summary>
        /// The local tooltip is swapped in before the base translation runs, so translated tooltips
        /// are attached to it.
        /// </summary>
        protected override void Translate()
        {
            if (SearchToolTip != null)
                Translator._tooltip = SearchToolTip;
            base.Translate();
        }

        /// <summary>
        /// Raised only by ApplyData; the OK button path raises DataChanged from the base class
        /// instead.
        /// </summary>
        public event EventHandler<SearchValueEventArgs<object>> DataApplied;
        protected void OnDataApplied(SearchValueEventArgs<object> e)
        {
            DataApplied?.Invoke(this, e);
        }

        /// <summary>
        /// Clears the base events as well as DataApplied, and returns this so calls can be chained.
        /// </summary>
        public override WTSearchFormBase RemoveSubscribers()
        {
            base.RemoveSubscribers();
            DataApplied = null;
            return this;
        }


        #region Controls
        public virtual WTDataBoundDataGridViewBase dgv_Entities
        {
            get => _dgv_Entities;
            set
            {
                _dgv_Entities = value;
                if (value != null) 
                    _dgv_Entities.LowPerformanceDetected += OnLowPerformanceDetected;
            }
        }

        #endregion

        /// <summary>
        /// Reads only the first selected row and casts its bound item to DataRowView. It returns
        /// null when no row is selected.
        /// </summary>
        protected override object SelectedValue
        {
            get
            {
                if (dgv_Entities.SelectedRows.Count > 0)
                    return ((DataRowView)dgv_Entities.SelectedRows[0].DataBoundItem)[dgv_Entities.ValueMember];

                return null;
            }
        }

        /// <summary>
        /// Unlike the OK path, this sets the result and notifies listeners without quitting the
        /// form.
        /// </summary>
        protected virtual void ApplyData()
        {
            DialogResult = DialogResult.OK;

            OnDataApplied(new SearchValueEventArgs<object>(SelectedValue));
        }

        #region EventHandling

        private void btn_OK_Click(object sender, EventArgs e)
        {
            btnOK_ClickedProc();
        }

        /// <summary>
        /// The result is set before the Cancelled event so handlers can read it, and Quit runs last
        /// to hide or close.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            Cancel();
            
            Quit();
        }

        protected virtual void EnableActions(bool enabled)
        {
            // The OK button and the title bar's print action are always enabled or disabled
            // together.
            btnOK.Enabled = Titlebar.Print = enabled;
        }

        private void EnableActions()
        {
            EnableActions(dgv_Entities.IsItemSelected);
        }

        /// <summary>
        /// Grid handlers are added here and removed again in FormClosed.
        /// </summary>
        private void WTSearchForm_Load(object sender, EventArgs e)
        {
            if (IsDesignMode)
                return;

            dgv_Entities.SelectionChanged += dgv_Entities_SelectionChanged;
            dgv_Entities.DoubleClick += dgv_Entities_DoubleClick;
            dgv_Entities.CounterChanged += dgv_Entities_CounterChanged;
            dgv_Entities.CurrentCellChanged += dgv_Entities_CurrentCellChanged;

            // Failures while loading sources or restoring selections are logged, not rethrown, so
            // the form still opens. The finally block makes sure the grid never stays suspended.
            dgv_Entities.SuspendDataOperations();
            try
            {
                LoadDataSources();
                RestoreUserSelectableControls();
            }
            catch (Exception ex)
            {
                ex.Exception2Console();
            }
            finally
            {
                dgv_Entities.ResumeDataOperations();
            }

            // Runs after data operations resume, followed by filtering, so the first display
            // reflects the restored selections.
            dgv_Entities.LoadData(WTDP);
            Filter();

            EnableTDRCControls(TDRCControls, RCTrackingEnabled);

            EnableActions();
        }

        protected virtual void LoadDataSources() { }

        /// <summary>
        /// used in order to change where criteria
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void Filter(object sender=null) 
        {
            dgv_Entities.Filter();
        }

        private void dgv_Entities_SelectionChanged(object sender, EventArgs e)
        {
            DGV_Selection_Changed(sender as DataGridView);
        }

        private void dgv_Entities_CurrentCellChanged(object sender, EventArgs e)
        {
            DGV_Selection_Changed(sender as DataGridView);
        }

        /// <summary>
        /// For Descendat to handle DGV selection changes
        /// </summary>
        protected virtual void DGV_Selection_Changed(DataGridView dgv)
        {
            //Called twice when item in DGV gets selected: dgv_Entities_SelectionChanged && dgv_Entities_CurrentCellChanged
            EnableActions();
        }

        /// <summary>
        /// Selects the row with the given id, then scrolls the grid so that cell is visible.
        /// </summary>
        public void SetActiveEntityRowInDGV(int? activeId)
        {
            dgv_Entities.SelectedValue = activeId;
            dgv_Entities.DisplayCurrentCell();
        }

        protected virtual void RestoreUserSelectableControls()
        {
            RecurseControls(RestoreUserSelectableControl);
        }

        /// <summary>
        /// Logs the failure and rethrows it, which ends the restore walk for the remaining
        /// controls.
        /// </summary>
        private void RestoreUserSelectableControl(Control ctrl)
        {
            try
            {
                if (ctrl is IAppUserSelectable control)
                    control.RestoreAppUserSelection();
            }
            catch (Exception ex)
            {
                ex.Exception2Console();
                throw;
            }
        }
        
        /// <summary>
        /// By default there are no controls to enable and tracking is off.
        /// </summary>
        protected virtual Control[] TDRCControls => new Control[] { };
        protected virtual bool RCTrackingEnabled => false;

        private void dgv_Entities_CounterChanged(object sender, EventArgs e)
        {
            DgvCounterChanged();
        }

        /// <summary>
        /// Descendant may handle specific DGV counter changes.
        /// </summary>
        protected virtual void DgvCounterChanged()
        {
            lbl_Counter.Text = dgv_Entities.Counter.ToString();
        }

        #endregion


        #region OVERRIDABLE PROCEDURES

        /// <summary>
        /// A double-click acts like OK only when OK is enabled and a row is selected.
        /// </summary>
        private void dgv_Entities_DoubleClick(object sender, EventArgs e)
        {
            if (btnOK.Enabled && dgv_Entities.IsItemSelected)
                btn_OK_Click(sender, null);
        }

        private void OnLowPerformanceDetected(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After moving the selection, DataChanged is raised with the newly selected value.
        /// </summary>
        public void goNext()
        {
            dgv_Entities.goNext();
            OnDataChanged(new SearchValueEventArgs<object>(SelectedValue));
        }

        public void goPrev()
        {
            dgv_Entities.goPrev(-1);
            OnDataChanged(new SearchValueEventArgs<object>(SelectedValue));
        }
        #endregion

        #region chrz

        private void WTSearchForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            dgv_Entities.SelectionChanged -= dgv_Entities_SelectionChanged;
            dgv_Entities.DoubleClick -= dgv_Entities_DoubleClick;
            dgv_Entities.CounterChanged -= dgv_Entities_CounterChanged;
            dgv_Entities.CurrentCellChanged -= dgv_Entities_CurrentCellChanged;
        }

        /// <summary>
        /// When the user closes the form while HideOnQuit is set, it is hidden instead and stays
        /// reusable. Closes for any other reason go ahead.
        /// </summary>
        private void WTSearchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && HideOnQuit) {
                Hide();
                e.Cancel = true;
            }


        }
        #endregion
    }
}
