/*
 * Search form that narrows its entity grid by owner, using a combo box bound to an OwnerCriterion
 * and an "All catalogs" check box that lifts that restriction. Loading data registers the
 * criterion, fills the combo, then seeds both criterion and combo from the selected owner key,
 * using 0 when there is none.
 */
using System;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Platform.Controls
{
    [WTLanguageInfo("WTUS")]
    [SkinInfo(SkinIds.Tooling)]
    public partial class OwnerBasedSearchForm : WTGenericSearchFormBase
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);
        #region Constructors
        protected OwnerBasedSearchForm()
        {
            InitializeInstance();
        }
        #endregion Constructors

        #region Methods

        private void InitializeInstance()
        {
            this.InitializeComponent();
            this.chk_AllOwners.CheckedChanged += new EventHandler(this.chk_AllOwners_CheckedChanged);
        }

        #endregion

        #region Methods

        protected virtual void InitializeCriteria()
        {
            cbo_Owner.MasterCheckBox = chk_AllOwners;
            // Runs from LoadDataSources before the base load. The returned criterion is stored on
            // the combo, where the check-box handler and the seeding code cast it back.
            cbo_Owner.Criterion = ((WTDGVCriteriaSetDataGridView)dgv_Entities).DVCriteriaSet.AddCriterion(new OwnerCriterion("OwnerNr"), true);
        }

        protected override void LoadDataSources()
        {
            InitializeCriteria();

            base.LoadDataSources();

            cbo_Owner.LoadData(WTDP);
            ((Criterion)cbo_Owner.Criterion).Set(SelectedEntity<Owner>.KeyValue ?? 0);
            cbo_Owner.SelectedValue = SelectedEntity<Owner>.KeyValue ?? 0;
        }

        /// <summary>
        /// Setting All makes OwnerCriterion.HasValue false, so the owner filter drops out while the
        /// box is checked.
        /// </summary>
        private void chk_AllOwners_CheckedChanged(object sender, EventArgs e)
        {
            ((OwnerCriterion)cbo_Owner.Criterion).All = ((CheckBox)sender).Checked;
        }
        #endregion Methods

        #region Methods

        protected override void Print()
        {
            WTPrint.Print(WTDP, WTPrint.FillIdList(WTDP, dgv_Entities, null, false), ReportTreeLocation);
        }

        #endregion Methods
    }
}
