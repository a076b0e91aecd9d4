/*
 * Lets a user pick a material, either by searching one filtered grid or by walking down two group
 * grids and a class grid to that class's materials. One shared form is kept in a static field and
 * handed out by GetInstance, and closing the form clears that field. Grid data is loaded once at
 * construction. Each activation then restores the stored filters, DMC, material and button layout
 * from AppUserSelections and SelectedEntity, while IsLoading holds back the cascading selection
 * handlers. Choices leave through ReturnResultToTheCaller, which saves the selections and then
 * raises DataCommitted or Cancelled. An entity observer subscription, held from construction to
 * FormClosed, keeps both material grids in step with changes made elsewhere.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.Controls;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    [WTLanguageInfo("WTT")]
    public class MaterialForm : WTChildForm
    {
        /// <summary>
        /// One logger is shared by every instance, keyed to the declaring type found by reflection.
        /// </summary>
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

        /// <summary>
        /// The one shared form. FormClosed sets it to null, and GetInstance builds a new one when
        /// it is null or disposed.
        /// </summary>
        private static MaterialForm instance;
        /// <summary>
        /// Set once by the constructor. It decides whether the Preview buttons show and where the
        /// Select and Cancel buttons sit.
        /// </summary>
        private readonly MaterialFormPreviewMode PreviewFormMode;
        /// <summary>
        /// The DMC shown on the classification page. InitializeMatClassPage compares it with the
        /// stored DMC to skip a restore. It starts null, is set from the class row in
        /// SetMaterialLabels, and is cleared when no class is selected.
        /// </summary>
        private string CurrentDMC;
        /// <summary>
        /// Gate for SaveCustomCiteria. RestoreCustomCriteria sets it, and RemoveSubscribers clears
        /// it.
        /// </summary>
        private bool CustomCriteriaRestored = false;
        
        /// <summary>
        /// Callers must attach their DataCommitted or Cancelled handlers after this returns,
        /// because any handlers attached earlier are wiped here.
        /// </summary>
        public static MaterialForm GetInstance(MaterialFormPreviewMode previewMode = MaterialFormPreviewMode.SelectOnly)
        {
            // The IsDisposed test covers a form that was disposed while the static field still
            // points to it.
            if (instance == null || instance.IsDisposed)
            {
                log.Debug("MaterialForm instance requested, new instance is being invoked");
                instance = new MaterialForm(previewMode);
            }
            else
            {
                log.Debug("MaterialForm instance requested, using old instance");
            }
            // Clears the previous caller's DataCommitted and Cancelled handlers, so a reused
            // instance only reports to whoever asked last. It also resets CustomCriteriaRestored,
            // so filter edits are not saved until the stored filters have been put back.
            // previewMode only takes effect when a new instance is built; a reused form keeps the
            // mode it was created with.
            return instance.RemoveSubscribers();
        }

        /// <summary>
        /// Returns this so that GetInstance can reset the form and hand it out in one expression.
        /// </summary>
        private MaterialForm RemoveSubscribers()
        {
            DataCommitted = null;
            Cancelled = null;
            CustomCriteriaRestored = false;
            return this;
        }

        /// <summary>
        /// Has the same length as customFields, so one CopyTo fills every slot.
        /// </summary>
        private readonly string[] customFieldsDefaults = new string[] { "StNr", "User", "AFNOR" };
        /// <summary>
        /// Column names for the three filter boxes and the material grid columns. GetCustomFields
        /// fills them before any grid builds its columns.
        /// </summary>
        private readonly string[] customFields = new string[3];
        /// <summary>
        /// Starts true, so SelectionChanged events raised while Initialize loads the grids do not
        /// push parent numbers down. The first point where it becomes false is the end of
        /// InitializeFormContent.
        /// </summary>
        private bool IsLoading = true;
        /// <summary>
        /// The shared store of the user's last tab, filters, DMC and "my only" choice. It is read
        /// on activation and written on tab change, filter change and return.
        /// </summary>
        private readonly AppUserSelections AppUserSelections = AppUserSelections.GetInstance();

        #region Constructors

        /// <summary>
        /// Does all the setup. The other constructor chains here, so Initialize runs before
        /// PreviewFormMode is assigned, and nothing called from Initialize may depend on the mode.
        /// </summary>
        private MaterialForm()
        {
            Initialize();
        }

        /// <summary>
        /// Private, so forms are only created through GetInstance.
        /// </summary>
        private MaterialForm(MaterialFormPreviewMode previewMode = MaterialFormPreviewMode.SelectOnly) : this()
        {
            PreviewFormMode = previewMode;
            // Keeps both material grids in step with materials added, changed or deleted
            // elsewhere.
            WTEntityChangeObserver.GetInstance().MaterialChanged += MaterialForm_MaterialChanged;
        }

        #endregion Constructors

        #region Control events and UI methods

        #region Common fucntions

        /// <summary>
        /// Initialize the main form
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();
            // The designer sets this criteria set to null. It must exist before
            // SetDgvMaterialsCriteria adds criteria to it.
            dgvMaterials.DVCriteriaSet = new DGVSelectionCriteriaSet(false);

            // The caption comes from the language entry looked up by the form's Name.
            Text = WTLang.GetEntry(Name, Name).Caption;
            
            // Must run before column setup and SetDgvMaterialsCriteria, which both read
            // customFields.
            GetCustomFields();
            // The group and class grids build fixed columns. Only the two material grids take the
            // configured custom fields.
            dgv_MatGroups1.InitializeColumns();
            dgv_MatGroups2.InitializeColumns();
            dgv_MatClasses.InitializeColumns();
            dgvMCMaterials.InitializeColumns(customFields);
            dgvMaterials.InitializeColumns(customFields);

            SetDgvMaterialsCriteria();

            // Runs on every activation, so filters, DMC and selection are restored each time the
            // form comes to the front.
            Activated += MaterialForm_Activated;
            // Keeps the counter label showing dgvMaterials' Counter whenever it changes.
            dgvMaterials.CounterChanged += new EventHandler(dgvMaterials_CounterChanged);
            // This is the only LoadData call in the form. Activations after this restore selection
            // and filters but do not reload the grids.
            dgv_MatClasses.LoadData(WTDP);
            dgv_MatGroups2.LoadData(WTDP);
            dgv_MatGroups1.LoadData(WTDP);
            dgvMaterials.LoadData(WTDP);
        }

        private void dgvMaterials_CounterChanged(object sender, EventArgs e)
        {
            lblCounter.Text = dgvMaterials.Counter.ToString();
        }

        private void MaterialForm_Activated(object sender, EventArgs e)
        {
            InitializeFormContent();
        }

        protected override void Translate()
        {
            Translator.Translate(this, true, false);
        }

        /// <summary>
        /// Actions handled when Material form is being loaded
        /// </summary>
        private void MaterialForm_Load(object sender, EventArgs e)
        {
            log.Info("Loading Material form");
            try
            {
                // Any stored mode other than SelectMaterial opens on the classification page.
                tabMatClass.SelectedTab = (AppUserSelections.SelMatFormMode == SelectMaterialFormMode.SelectMaterial) ? tabMaterialsPage : tabClassificationPage;
                // Attached after the stored tab is applied, so only later tab changes update
                // SelMatFormMode.
                tabMatClass.Selected += tabMatClass_Selected;
            }
            catch (Exception ex)
            {
                log.Error("An error has occured while loading MaterialForm", ex);
                throw ex;
            }
            log.Info("Loading Material form finished");
        }

        private void tabMatClass_Selected(object sender, TabControlEventArgs e)
        {
            // Stores the page the user moved to, so the next load opens on that page.
            AppUserSelections.SelMatFormMode = e.TabPage == tabMaterialsPage ? SelectMaterialFormMode.SelectMaterial : SelectMaterialFormMode.SelectClassification;
        }

        /// <summary>
        /// Initialize content before the Material form displayed
        /// </summary>
        private void InitializeFormContent()
        {
            // While true, the SelectionChanged handlers do not push parent numbers down the group
            // and class grids. The forced calls in InitializeMatClassPage are the only way through
            // during restore.
            IsLoading = true;
            try
            {
                // The page that is not current is set up first and the current page last. The last
                // tab change therefore leaves the original page selected and focused. It also
                // leaves the Selected handler storing the same mode as before.
                if (tabMatClass.SelectedTab == tabMaterialsPage)
                {
                    tabMatClass.SelectedTab = tabClassificationPage;
                    InitializeMatClassPage();

                    tabMatClass.SelectedTab = tabMaterialsPage;
                    InitializeMaterialPage();
                    dgvMaterials.Focus();
                }
                else
                {
                    tabMatClass.SelectedTab = tabMaterialsPage;
                    InitializeMaterialPage();

                    tabMatClass.SelectedTab = tabClassificationPage;
                    InitializeMatClassPage();
                    dgv_MatClasses.Focus();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block clears the flag even when a restore step throws, so later user
                // clicks still cascade through the grids.
                IsLoading = false;
            }

            // Print buttons are refreshed once loading is done, from the final state of each grid.
            dgvMCMaterials_SelectionChanged(null, EventArgs.Empty);
            dgvMaterials_SelectionChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs on every activation. It shows or hides Preview, lays out the buttons, puts the
        /// stored filters back and reselects the stored material.
        /// </summary>
        private void InitializeMaterialPage()
        {
            // The Preview button is shown only in SelectAndPreview mode, and the layout in
            // SetMaterialButtonPlacement depends on the same test.
            btnEditMaterial.Visible = PreviewFormMode == MaterialFormPreviewMode.SelectAndPreview;
            SetMaterialButtonPlacement();
            // Filter texts are restored before the material is selected, so the selection is
            // applied to the already filtered grid.
            RestoreCustomCriteria();
            // The same stored material key is used on both pages, so they open on the same
            // material.
            dgvMaterials.SelectedValue = SelectedEntity<Material>.KeyValue;
        }

        /// <summary>
        /// Runs on every activation. It restores the group and class path from the stored DMC, then
        /// the buttons and the selected material.
        /// </summary>
        private void InitializeMatClassPage()
        {
            // A null stored DMC does not match this test. While CurrentDMC is still null, it falls
            // into the "unchanged" branch and no restore takes place.
            if (AppUserSelections.SelMatFormDMC == "")
            {
                log.Info("No DMC is stored, resetting selection in dgvs");
                // Only group 1 and the class grid are cleared here. Group 2 is left as it stands.
                dgv_MatGroups1.ClearSelection();
                dgv_MatClasses.ClearSelection();
            }
            else if (AppUserSelections.SelMatFormDMC == CurrentDMC)
            {
                log.Info("DMC haven't been changed, no reload required for: " + CurrentDMC);
            }
            else
            {
                log.Info("Restoring DMC: " + AppUserSelections.SelMatFormDMC);
                // The stored DMC gives one character per level: the first picks the row in group
                // 1, the second in group 2, the third the class. It must have at least three
                // characters, or Substring throws. Each parent must be pushed down before the
                // child is positioned, because the child's rows depend on its ParentNr.
                dgv_MatGroups1.SetCurrentByPos(AppUserSelections.SelMatFormDMC.Substring(0, 1));
                // Forced because IsLoading is true here, so the normal handler would do nothing.
                PromoteMatGroupsChange(dgv_MatGroups1, dgv_MatGroups2, dgv_MatGroups1.Nr, true);
                dgv_MatGroups2.SetCurrentByPos(AppUserSelections.SelMatFormDMC.Substring(1, 1));
                PromoteMatGroupsChange(dgv_MatGroups2, dgv_MatClasses, dgv_MatGroups2.Nr, true);
                dgv_MatClasses.SetCurrentByPos(AppUserSelections.SelMatFormDMC.Substring(2, 1));
                // This sets the labels and CurrentDMC from the chosen class row through
                // SetMaterialLabels. The next line then sets CurrentDMC to the stored value.
                PromoteMatClassesChange(true);
                CurrentDMC = AppUserSelections.SelMatFormDMC;
                log.Info("DMC has been restored");
            }

            // Same visibility rule as the Materials page, applied to the classification page's
            // Preview button.
            btnEditMatClass.Visible = PreviewFormMode == MaterialFormPreviewMode.SelectAndPreview;
            SetMatClassButtonPlacement();
            // Runs after the class's ParentNr is set, so the stored material is looked up in that
            // class's list.
            dgvMCMaterials.SelectedValue = SelectedEntity<Material>.KeyValue;

        }

        /// <summary>
        /// Stored filters 1, 2 and 3 go to boxes 0, 1 and 2, matching the order in which
        /// SetDgvMaterialsCriteria added their criteria.
        /// </summary>
        private void RestoreCustomCriteria()
        {
            customCriteria0.Text = AppUserSelections.SelMatFormFilter1;
            customCriteria1.Text = AppUserSelections.SelMatFormFilter2;
            customCriteria2.Text = AppUserSelections.SelMatFormFilter3;
            chkMineOnly.Checked = AppUserSelections.SelMatFormMyMatOnly;
            // Set only after all four controls hold their stored values. FilterChanged events
            // raised by the assignments above therefore save nothing.
            CustomCriteriaRestored = true;
            log.Debug("Restored custom criteria: '{0}', '{1}', '{2}', {3}", customCriteria0.Text, customCriteria1.Text, customCriteria2.Text, chkMineOnly.Checked);
        }

        private void SaveCustomCiteria()
        {
            // Restoring sets the three texts one at a time, and each change can raise
            // FilterChanged. Until every field is restored, saving would write a mix of old and
            // new values back to the stored selections, so saving waits for the flag.
            if (CustomCriteriaRestored)
            {
                log.Debug("Saving custom criteria: '{0}', '{1}', '{2}', {3}", customCriteria0.Text, customCriteria1.Text, customCriteria2.Text, chkMineOnly.Checked);
                AppUserSelections.SelMatFormFilter1 = customCriteria0.Text;
                AppUserSelections.SelMatFormFilter2 = customCriteria1.Text;
                AppUserSelections.SelMatFormFilter3 = customCriteria2.Text;
                AppUserSelections.SelMatFormMyMatOnly = chkMineOnly.Checked;
            }
        }

        /// <summary>
        /// Settings are read on every form construction. The results fix the material grid columns
        /// and the filter criteria for this form's lifetime.
        /// </summary>
        private void GetCustomFields()
        {
            log.Info("Getting custom fields for the Material form");
            try
            {
                customFields[0] = AppUserSettings.GetInstance().MaterialField1;
                customFields[1] = AppUserSettings.GetInstance().MaterialField2;
                customFields[2] = AppUserSettings.GetInstance().MaterialField3;
            }
            catch (Exception ex)
            {
                // Fields read before the failure keep their values. The finally block below still
                // applies the defaults when the first field is empty.
                log.Error("An error has occured while getting custom fields for the Material form, using the default values", ex);
            }
            finally
            {
                // Defaults apply only when the first field is null or empty, and then all three
                // are replaced.
                if (customFields[0] == null || customFields[0].Length == 0)
                {
                    // Example: settings give null, "A" and "B", so all three become StNr, User and
                    // AFNOR, and "A" and "B" are dropped. If they give "A", null and "B" instead,
                    // nothing is replaced and the second field stays null.
                    customFieldsDefaults.CopyTo(customFields, 0);
                }
            }
            log.Info($"The following custom fields are configured: {customFields[0]}, {customFields[1]}, {customFields[2]}");
        }

        #endregion Common fucntions

        #region Material Groups 1

        private void dgv_MatGroups1_SelectionChanged(object sender, EventArgs e)
        {
            // Group 1 drives group 2 through its ParentNr.
            PromoteMatGroupsChange(dgv_MatGroups1, dgv_MatGroups2, dgv_MatGroups1.Nr);
        }

        #endregion Material Groups 1

        #region Material Groups 2

        private void dgv_MatGroups2_SelectionChanged(object sender, EventArgs e)
        {
            // Group 2 drives the class grid through its ParentNr.
            PromoteMatGroupsChange(dgv_MatGroups2, dgv_MatClasses, dgv_MatGroups2.Nr);
        }

        /// <summary>
        /// Shared by both group levels. parentNr is passed in, rather than read from master, so the
        /// caller names which number is pushed down.
        /// </summary>
        private void PromoteMatGroupsChange(MatGroupsBaseDGV master, MatGroupsBaseDGV slave, int parentNr, bool forceChange = false)
        {
            if (forceChange || !IsLoading)
            {
                // No selection in the master clears the child's parent, so the child shows no
                // parent-filtered rows.
                slave.ParentNr = master.IsItemSelected ? parentNr : (int?)null;
            }
        }

        #endregion Material Groups 2

        #region Material Classes

        private void dgv_MatClasses_SelectionChanged(object sender, EventArgs e)
        {
            PromoteMatClassesChange(false);
        }

        /// <summary>
        /// The class level of the cascade. It fills the class labels and restricts the class's
        /// material list to the selected class.
        /// </summary>
        private void PromoteMatClassesChange(bool forceChange = false)
        {
            if (forceChange || !IsLoading)
            {
                if (dgv_MatClasses.IsItemSelected)
                {
                    // The labels and CurrentDMC follow the selected class row.
                    SetMaterialLabels(dgv_MatClasses.CurrentRow);
                    dgvMCMaterials.ParentNr = dgv_MatClasses.MatClassNr;
                }
                else
                {
                    dgvMCMaterials.ParentNr = null;
                    // Clearing CurrentDMC stops the next InitializeMatClassPage from treating the
                    // stored DMC as already shown, so it restores it again.
                    CurrentDMC = "";
                }
                // The material list's rows change with ParentNr, so its print button is refreshed
                // here. The handler ignores the sender it is given.
                dgvMCMaterials_SelectionChanged(dgv_MatClasses, EventArgs.Empty);
            }
        }

        #endregion Material Classes
        #endregion Control events and UI methods

        #region UI

        /// <summary>
        /// All three cells must hold strings. The casts throw on any other value, DBNull included.
        /// </summary>
        private void SetMaterialLabels(DataGridViewRow dr)
        {
            CurrentDMC = lblDMC.Text = (string)dr.Cells["DMC"].Value;
            lblDescription.Text = (string)dr.Cells["Description"].Value;
            lblQuality.Text = (string)dr.Cells["Quality"].Value;
        }

        private void SetDgvMaterialsCriteria()
        {
            // The criteria set is created fresh in Initialize, so this is normally empty. The
            // guard keeps repeated calls from adding the criteria twice. The three text criteria
            // are added in the same order as customFields.
            if (dgvMaterials.DVCriteriaSet.IsEmpty)
            {
                customCriteria0.Criterion = dgvMaterials.DVCriteriaSet.AddCriterion(
                    new StringTextCriterion(customFields[0], "*", "?"), true);
                customCriteria1.Criterion = dgvMaterials.DVCriteriaSet.AddCriterion(
                    new StringTextCriterion(customFields[1], "*", "?"), true);
                customCriteria2.Criterion = dgvMaterials.DVCriteriaSet.AddCriterion(
                    new StringTextCriterion(customFields[2], "*", "?"), true);
                chkMineOnly.Criterion = dgvMaterials.DVCriteriaSet.AddCriterion(new MineOnlyCriterion("User"), true);

                // Attached inside the guard, so the handler is added only once, together with the
                // criteria.
                dgvMaterials.DVCriteriaSet.FilterChanged += new EventHandler(DVCriteriaSet_FilterChanged);
            }
        }

        /// <summary>
        /// Each filter change tries to save all four filter values at once. The save is subject to
        /// CustomCriteriaRestored.
        /// </summary>
        private void DVCriteriaSet_FilterChanged(object sender, EventArgs e)
        {
            SaveCustomCiteria();
        }

        /// <summary>
        /// The changed entity comes in as sender. When it is not a Material, the as-casts pass null
        /// on. updateMode is not used here.
        /// </summary>
        private void MaterialForm_MaterialChanged(object sender, int id, UpdateMode updateMode, EntityState entityState)
        {
            // Any state other than Added or Deleted is handled as an update.
            if (entityState == EntityState.Added)
            {
                AddMaterial(id, sender as Material);
            }
            else if (entityState == EntityState.Deleted)
            {
                DeleteMaterial(id);
            }
            else
            {
                UpdateMaterial(id, sender as Material);
            }
        }

        /// <summary>
        /// Both grids are updated on their own. A material missing from either grid is skipped
        /// there.
        /// </summary>
        private void UpdateMaterial(int matNr, WTEntity entity)
        {
            UpdateDataRow(matNr, dgvMCMaterials, entity);
            UpdateDataRow(matNr, dgvMaterials, entity);
        }

        private void DeleteMaterial(int matNr)
        {
            DeleteDataRow(matNr, dgvMCMaterials);
            DeleteDataRow(matNr, dgvMaterials);
        }

        private void AddMaterial(int matNr, Material newMaterial)
        {
            AddDataRow(matNr, dgvMCMaterials, newMaterial);
            AddDataRow(matNr, dgvMaterials, newMaterial);
        }

        private static void UpdateDataRow(int matNr, WTDVDataGridView dgv, WTEntity entity)
        {
            // Rows.Find needs a primary key on DT. A material not loaded in this grid is ignored.
            DataRow updRow = dgv.DT?.Rows.Find(matNr);
            if (updRow != null)
            {
                UpdateDataRowFromSource(entity, updRow);
            }
        }

        /// <summary>
        /// A property the entity lacks raises WTItemNotFoundException, which is swallowed. That
        /// column keeps its current value.
        /// </summary>
        private static void UpdateDataItemFromSource(WTEntity srcEntity, DataRow destDR, string propertyName, string colName)
        {
            try
            {
                destDR[colName] = srcEntity.GetFieldOrPropertyValueByName(propertyName);
            }
            catch (WTItemNotFoundException) { }
        }

        /// <summary>
        /// Copies every column whose name matches a field or property of the entity, so columns
        /// without a match are left alone.
        /// </summary>
        private static void UpdateDataRowFromSource(WTEntity srcEntity, DataRow destDR)
        {
            foreach (DataColumn c in destDR.Table.Columns)
            {
                UpdateDataItemFromSource(srcEntity, destDR, c.ColumnName, c.ColumnName);
            }
            // The Description and Quality columns must exist in the table. A missing column throws
            // from the DataRow indexer, which is not the exception caught above.
            UpdateDataItemFromSource(srcEntity, destDR, "Description", "Description");
            UpdateDataItemFromSource(srcEntity, destDR, "Quality", "Quality");
        }

        /// <summary>
        /// DataRow.Delete removes a row still in the Added state at once. Any other row is only
        /// marked as Deleted in the table.
        /// </summary>
        private static void DeleteDataRow(int matNr, WTDVDataGridView dgv)
        {
            DataRow deletedRow = dgv.DT?.Rows.Find(matNr);
            // A material missing from this grid is a no-op.
            deletedRow?.Delete();
            // The grid is refreshed even when no row was found.
            dgv.Refresh();
        }

        private static DataRow AddDataRow(int matNr, WTDVDataGridView dgv, WTEntity entity)
        {
            DataTable destDT = dgv.DT;
            if (destDT == null) return null; // a grid not loaded yet (no class chosen) has no rows to keep in step
            DataRow newRow = destDT.NewRow();
            // The key is set before the copy so the row has a value for Rows.Find even when the
            // entity has no Nr property.
            newRow["Nr"] = matNr;
            UpdateDataRowFromSource(entity, newRow);
            destDT.Rows.Add(newRow);
            dgv.Refresh();
            return newRow;
        }

        #endregion UI

        #region Result returned from the form

        /// <summary>
        /// Preview sends only the material, with no class, and keeps the form open.
        /// </summary>
        private void btnEditMaterial_Click(object sender, EventArgs e)
        {
            if (dgvMaterials.IsItemSelected)
            {
                // The preview buttons pass hideForm false, so the form stays open after
                // committing.
                ReturnResultToTheCaller(dgvMaterials.MatNr, null, false);
            }
        }

        /// <summary>
        /// Preview on the classification page sends the selected material in the class's list.
        /// </summary>
        private void btnEditMatClass_Click(object sender, EventArgs e)
        {
            if (dgvMCMaterials.IsItemSelected)
            {
                ReturnResultToTheCaller(dgvMCMaterials.MatNr, null, false);
            }
        }

        /// <summary>
        /// Sends the material and its class and hides the form. The material also becomes the
        /// stored selection for both pages.
        /// </summary>
        private void btnSelectMaterial_Click(object sender, EventArgs e)
        {
            if (dgvMaterials.IsItemSelected)
            {
                ReturnResultToTheCaller(dgvMaterials.MatNr, dgvMaterials.MatClassNr, true);
            }
        }

        private void btnSelectMatClass_Click(object sender, EventArgs e)
        {
            if (dgv_MatClasses.IsItemSelected)
            {
                // A class can be chosen without a material. The material is sent only when one is
                // selected in the class's material list.
                ReturnResultToTheCaller(dgvMCMaterials.IsItemSelected ? dgvMCMaterials.MatNr : (int?)null, dgv_MatClasses.MatClassNr, true);
            }
        }

        /// <summary>
        /// The order is: save selections, raise one event, then hide when asked. Example: (5, null,
        /// false) raises DataCommitted and leaves the form shown. (null, null, true) raises
        /// Cancelled, then hides.
        /// </summary>
        private void ReturnResultToTheCaller(int? matNr, int? matClassNr, bool hideForm)
        {
            SaveAppUserSelections();

            MaterialFormResult res = new MaterialFormResult(matNr, matClassNr, hideForm);
            // No material and no class means Cancelled rather than DataCommitted. Selections are
            // still saved first, even on cancel.
            if (!matNr.HasValue && !matClassNr.HasValue)
            {
                OnCancelled();
            }
            else
            {
                OnDataCommitted(res);
            }

            if (hideForm) Hide();
        }

        /// <summary>
        /// Values come from whichever page is showing, through ActiveMaterialNr and
        /// ActiveMatClassNr. A null value keeps the key stored before.
        /// </summary>
        private void SaveAppUserSelections()
        {
            if (ActiveMaterialNr.HasValue)
            {
                SelectedEntity<Material>.KeyValue = ActiveMaterialNr.Value;
            }

            if (ActiveMatClassNr.HasValue)
            {
                SelectedEntity<MatClass>.KeyValue = ActiveMatClassNr.Value;
            }

            // An empty label keeps the stored DMC, so leaving with no class selected does not
            // erase the last one.
            if (lblDMC.Text != "") AppUserSelections.SelMatFormDMC = lblDMC.Text;
        }

        private void dgvMaterials_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return sent by Enter.
            if (e.KeyChar == 13)
            {
                // Enter acts like the Select button. The handler ignores its arguments.
                btnSelectMaterial_Click(btnSelectMaterial, null);
            }
        }

        private void btnCancelMaterial_Click(object sender, EventArgs e)
        {
            // Close follows the hide. FormClosed then clears the singleton, and the next
            // GetInstance builds a new form.
            ReturnResultToTheCaller(null, null, true);
            Close();
        }

        private void btnCancelClass_Click(object sender, EventArgs e)
        {
            // Same as the Materials page Cancel, raised from the classification page.
            ReturnResultToTheCaller(null, null, true);
            Close();
        }

        #endregion

        #region MatClasses dgv

        private void MatClasses_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                // Enter on the class grid chooses the class, together with a material if one is
                // selected in its list.
                btnSelectMatClass_Click(dgv_MatClasses, null);
            }
        }

        #endregion

        #region Cell double-click event

        private void dgvMaterials_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give -1 for the row or column index.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Setting CurrentCell moves the selection to the clicked row before the Select handler
            // reads MatNr.
            dgvMaterials.CurrentCell = dgvMaterials.Rows[e.RowIndex].Cells[e.ColumnIndex];
            btnSelectMaterial_Click(sender, null);
        }

        private void MatClasses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Moves the class selection to the clicked row, so the Select handler reads that
            // class.
            dgv_MatClasses.CurrentCell = dgv_MatClasses.Rows[e.RowIndex].Cells[e.ColumnIndex];
            btnSelectMatClass_Click(sender, null);
        }

        private void MaterialForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Debug("{0} is closed", GetType().Name);
            // Unsubscribing here stops the shared observer from holding and calling a closed form.
            WTEntityChangeObserver.GetInstance().MaterialChanged -= MaterialForm_MaterialChanged;
            // Lets GetInstance create a new form after this one closes.
            instance = null;
        }

        private void dgvMaterials_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking a column header re-applies the filter.
            dgvMaterials.Filter();
            // After re-filtering, the current cell moves to the first visible cell, or to none if
            // nothing is visible.
            dgvMaterials.CurrentCell = dgvMaterials.GetFirstVisibleCell();
        }

        #endregion

        #region dgvMCMaterials

        private void dgvMCMaterials_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Makes the clicked material current, then selects it together with its class through
            // the class Select handler.
            dgvMCMaterials.CurrentCell = dgvMCMaterials.Rows[e.RowIndex].Cells[e.ColumnIndex];
            btnSelectMatClass_Click(sender, e);
        }

        #endregion

        private void btnPrintMaterials_Click(object sender, EventArgs e)
        {
            // Prints whatever the grid's data source holds. Both print buttons use the same report
            // path.
            WTPrint.Print(WTDP, dgvMaterials.DataSourceAsIEnumerable, @"8-Admin\Materials");
        }

        private void btnPrintMCMaterials_Click(object sender, EventArgs e)
        {
            WTPrint.Print(WTDP, dgvMCMaterials.DataSourceAsIEnumerable, @"8-Admin\Materials");
        }

        private void dgvMaterials_SelectionChanged(object sender, EventArgs e)
        {
            // Printing is enabled only while the grid shows at least one cell.
            btnPrintMaterials.Enabled = dgvMaterials.GetFirstVisibleCell() != null;
        }

        private void dgvMCMaterials_SelectionChanged(object sender, EventArgs e)
        {
            // Also called from PromoteMatClassesChange and from the end of InitializeFormContent.
            btnPrintMCMaterials.Enabled = dgvMCMaterials.GetFirstVisibleCell() != null;
        }

        #region Events

        /// <summary>
        /// Subscribers are wiped by each GetInstance call, so only the latest caller gets results.
        /// </summary>
        public event EventHandler<MaterialFormResult> DataCommitted;     

        protected void OnDataCommitted(MaterialFormResult e)
        {
            DataCommitted?.Invoke(this, e);
        }

        public event EventHandler Cancelled;

        /// <summary>
        /// Handlers receive null as their EventArgs, not EventArgs.Empty, and must not dereference
        /// it.
        /// </summary>
        protected void OnCancelled()
        {
            Cancelled?.Invoke(this, null);
        }

        #endregion

        #region Button placemets

        private void SetMaterialButtonPlacement()
        {
            // Worked example with dgvMaterials.Right 667 and 75-wide buttons: Edit at 592, Cancel
            // at 511, Select at 430, with 6-pixel gaps. Without preview, Edit is hidden, Cancel
            // moves to 592 and Select to 511.
            btnEditMaterial.Left = dgvMaterials.Right - btnEditMaterial.Width;
            btnCancelMaterial.Left = btnEditMaterial.Left - btnCancelMaterial.Width - 6;
            btnSelectMaterial.Left = btnCancelMaterial.Left - btnSelectMaterial.Width - 6;

            if (PreviewFormMode == MaterialFormPreviewMode.SelectAndPreview)
            {
                btnCancelMaterial.Left = btnEditMaterial.Left - btnCancelMaterial.Width - 6;
                btnSelectMaterial.Left = btnCancelMaterial.Left - btnSelectMaterial.Width - 6;
            }
            else
            {
                btnSelectMaterial.Left = btnEditMaterial.Left - btnSelectMaterial.Width - 6;
                btnCancelMaterial.Left = btnEditMaterial.Location.X;
            }
        }

        private void SetMatClassButtonPlacement()
        {
            // Same layout as SetMaterialButtonPlacement, measured from dgvMCMaterials.
            btnEditMatClass.Left = dgvMCMaterials.Right - btnEditMatClass.Width;
            btnCancelClass.Left = btnEditMatClass.Left - btnCancelClass.Width - 6;
            btnSelectMatClass.Left = btnCancelClass.Left - btnSelectMatClass.Width - 6;

            if (PreviewFormMode == MaterialFormPreviewMode.SelectAndPreview)
            {
                btnCancelClass.Left = btnEditMatClass.Left - btnCancelClass.Width - 6;
                btnSelectMatClass.Left = btnCancelClass.Left - btnSelectMatClass.Width - 6;
            }
            else
            {
                // Without preview, Select takes Cancel's usual slot and Cancel takes the hidden
                // Preview slot.
                btnSelectMatClass.Left = btnEditMatClass.Left - btnSelectMatClass.Width - 6;
                btnCancelClass.Left = btnEditMatClass.Location.X;
            }
        }

        #endregion
        /// <summary>
        /// Null when the grid on the visible page has no material.
        /// </summary>
        private int? ActiveMaterialNr
        {
            get
            {
                // Follows the visible page: the search grid on the Materials tab, the class's
                // material list otherwise.
                return tabMatClass.SelectedTab == tabMaterialsPage ? dgvMaterials.MatNr : dgvMCMaterials.MatNr;
            }
        }

        /// <summary>
        /// On the Materials tab this is the selected material's class. On the classification page
        /// it is the class selected in the class grid.
        /// </summary>
        private int? ActiveMatClassNr
        {
            get
            {
                return tabMatClass.SelectedTab == tabMaterialsPage ? dgvMaterials.MatClassNr : dgv_MatClasses.MatClassNr;
            }
        }

        private void dgvMaterials_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private TabControl tabMatClass;
        private TabPage tabMaterialsPage;
        private TabPage tabClassificationPage;
        private MCMaterialsDGV dgvMCMaterials;
        private MatClassesDGV dgv_MatClasses;
        private MatGroups2DGV dgv_MatGroups2;
        private WTButton btnSelectMatClass;
        private WTButton btnCancelClass;
        private TableLayoutPanel tableLayoutPanel1;
        private MatGroupsDGV dgv_MatGroups1;
        private TextBox lblQuality;
        private TextBox lblDescription;
        private TextBox lblDMC;
        private Label label1;
        private CriterionCheckBox chkMineOnly;
        private CriterionTextBox customCriteria2;
        private CriterionTextBox customCriteria1;
        private CriterionTextBox customCriteria0;
        private MaterialsDGV dgvMaterials;
        private TableLayoutPanel tableLayoutPanel2;
        private WTButton btnCancelMaterial;
        private WTButton btnSelectMaterial;
        private WTButton btnEditMaterial;
        private WTButton btnEditMatClass;
        private Label lblCounter;
        public WTButton btnPrintMaterials;
        public WTButton btnPrintMCMaterials;

        /// <summary>
        /// This sets dgvMaterials.DVCriteriaSet to null, and Initialize replaces it right after. It
        /// also makes the Materials page Cancel button the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            WTDataGridViewEvenRowsCellStyle wtDataGridViewEvenRowsCellStyle1 = new WTDataGridViewEvenRowsCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle1 = new WTDataGridViewCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle2 = new WTDataGridViewCellStyle();
            WTDataGridViewEvenRowsCellStyle wtDataGridViewEvenRowsCellStyle2 = new WTDataGridViewEvenRowsCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle3 = new WTDataGridViewCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle4 = new WTDataGridViewCellStyle();
            WTDataGridViewEvenRowsCellStyle wtDataGridViewEvenRowsCellStyle3 = new WTDataGridViewEvenRowsCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle5 = new WTDataGridViewCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle6 = new WTDataGridViewCellStyle();
            WTDataGridViewEvenRowsCellStyle wtDataGridViewEvenRowsCellStyle4 = new WTDataGridViewEvenRowsCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle7 = new WTDataGridViewCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle8 = new WTDataGridViewCellStyle();
            WTDataGridViewEvenRowsCellStyle wtDataGridViewEvenRowsCellStyle5 = new WTDataGridViewEvenRowsCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle9 = new WTDataGridViewCellStyle();
            WTDataGridViewCellStyle wtDataGridViewCellStyle10 = new WTDataGridViewCellStyle();
            this.dgvMaterials = new MaterialsDGV();
            this.dgv_MatClasses = new MatClassesDGV();
            this.dgv_MatGroups1 = new MatGroupsDGV();
            this.dgv_MatGroups2 = new MatGroups2DGV();
            this.dgvMCMaterials = new MCMaterialsDGV();
            this.tabMatClass = new TabControl();
            this.tabMaterialsPage = new TabPage();
            this.btnPrintMaterials = new WTButton();
            this.btnEditMaterial = new WTButton();
            this.btnCancelMaterial = new WTButton();
            this.btnSelectMaterial = new WTButton();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lblCounter = new Label();
            this.customCriteria2 = new CriterionTextBox();
            this.customCriteria1 = new CriterionTextBox();
            this.customCriteria0 = new CriterionTextBox();
            this.chkMineOnly = new CriterionCheckBox();
            this.tabClassificationPage = new TabPage();
            this.btnPrintMCMaterials = new WTButton();
            this.btnEditMatClass = new WTButton();
            this.lblQuality = new TextBox();
            this.lblDescription = new TextBox();
            this.lblDMC = new TextBox();
            this.label1 = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnCancelClass = new WTButton();
            this.btnSelectMatClass = new WTButton();
            this.WTViewContainer.SuspendLayout();
            ((ISupportInitialize)(this.dgvMaterials)).BeginInit();
            ((ISupportInitialize)(this.dgv_MatClasses)).BeginInit();
            ((ISupportInitialize)(this.dgv_MatGroups1)).BeginInit();
            ((ISupportInitialize)(this.dgv_MatGroups2)).BeginInit();
            ((ISupportInitialize)(this.dgvMCMaterials)).BeginInit();
            this.tabMatClass.SuspendLayout();
            this.tabMaterialsPage.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabClassificationPage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            this.Titlebar.Location = new Point(1, 1);
            this.Titlebar.Size = new Size(681, 24);
            // 
            // WTViewContainer
            // 
            this.WTViewContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.WTViewContainer.Controls.Add(this.tabMatClass);
            this.WTViewContainer.Dock = DockStyle.None;
            this.WTViewContainer.Location = new Point(1, 28);
            this.WTViewContainer.Size = new Size(681, 452);
            // 
            // dgvMaterials
            // 
            this.dgvMaterials.AllowUserToAddRows = false;
            this.dgvMaterials.AllowUserToDeleteRows = false;
            this.dgvMaterials.AllowUserToOrderColumns = true;
            this.dgvMaterials.AllowUserToResizeColumns = false;
            this.dgvMaterials.AllowUserToResizeRows = false;
            wtDataGridViewEvenRowsCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewEvenRowsCellStyle1.BackColor = Color.WhiteSmoke;
            wtDataGridViewEvenRowsCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewEvenRowsCellStyle1.ForeColor = SystemColors.ControlText;
            wtDataGridViewEvenRowsCellStyle1.Format = "G";
            wtDataGridViewEvenRowsCellStyle1.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewEvenRowsCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewEvenRowsCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvMaterials.AlternatingRowsDefaultCellStyle = wtDataGridViewEvenRowsCellStyle1;
            this.dgvMaterials.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvMaterials.AutoFilter = false;
            this.dgvMaterials.AutoGenerateColumns = false;
            this.dgvMaterials.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMaterials.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvMaterials.BackgroundColor = SystemColors.Window;
            this.dgvMaterials.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.dgvMaterials.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMaterials.Counter = 0;
            this.dgvMaterials.CriteriaSet = null;
            wtDataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle1.BackColor = Color.White;
            wtDataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F);
            wtDataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle1.Format = "G";
            wtDataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvMaterials.DefaultCellStyle = wtDataGridViewCellStyle1;
            this.dgvMaterials.DT = null;
            this.dgvMaterials.DVCriteriaSet = null;
            this.dgvMaterials.Location = new Point(3, 29);
            this.dgvMaterials.MultiSelect = false;
            this.dgvMaterials.Name = "dgvMaterials";
            this.dgvMaterials.parentMatClassNr = 0;
            this.dgvMaterials.ReadOnly = true;
            this.dgvMaterials.RowHeadersVisible = false;
            wtDataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle2.BackColor = SystemColors.Window;
            wtDataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle2.Format = "G";
            wtDataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvMaterials.RowsDefaultCellStyle = wtDataGridViewCellStyle2;
            this.dgvMaterials.RowTemplate.Height = 16;
            this.dgvMaterials.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvMaterials.SelectedValue = null;
            this.dgvMaterials.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaterials.ShowCellToolTips = false;
            this.dgvMaterials.Size = new Size(664, 359);
            this.dgvMaterials.SortBy = "";
            this.dgvMaterials.SQL = "";
            this.dgvMaterials.TabIndex = 1;
            this.dgvMaterials.ValueMember = "Nr";
            this.dgvMaterials.ValueMemberColumnName = "colID";
            this.dgvMaterials.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvMaterials_CellDoubleClick);
            this.dgvMaterials.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvMaterials_ColumnHeaderMouseClick);
            this.dgvMaterials.SelectionChanged += new EventHandler(this.dgvMaterials_SelectionChanged);
            this.dgvMaterials.KeyPress += new KeyPressEventHandler(this.dgvMaterials_KeyPress);
            // 
            // dgv_MatClasses
            // 
            this.dgv_MatClasses.AllowUserToAddRows = false;
            this.dgv_MatClasses.AllowUserToDeleteRows = false;
            this.dgv_MatClasses.AllowUserToOrderColumns = true;
            this.dgv_MatClasses.AllowUserToResizeColumns = false;
            this.dgv_MatClasses.AllowUserToResizeRows = false;
            wtDataGridViewEvenRowsCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewEvenRowsCellStyle2.BackColor = Color.WhiteSmoke;
            wtDataGridViewEvenRowsCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewEvenRowsCellStyle2.ForeColor = SystemColors.ControlText;
            wtDataGridViewEvenRowsCellStyle2.Format = "G";
            wtDataGridViewEvenRowsCellStyle2.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewEvenRowsCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewEvenRowsCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgv_MatClasses.AlternatingRowsDefaultCellStyle = wtDataGridViewEvenRowsCellStyle2;
            this.dgv_MatClasses.AutoFilter = false;
            this.dgv_MatClasses.AutoGenerateColumns = false;
            this.dgv_MatClasses.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_MatClasses.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgv_MatClasses.BackgroundColor = SystemColors.Window;
            this.dgv_MatClasses.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgv_MatClasses.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_MatClasses.ColumnHeadersVisible = false;
            this.dgv_MatClasses.Counter = 0;
            this.dgv_MatClasses.CriteriaSet = null;
            wtDataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle3.BackColor = Color.White;
            wtDataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F);
            wtDataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle3.Format = "G";
            wtDataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgv_MatClasses.DefaultCellStyle = wtDataGridViewCellStyle3;
            this.dgv_MatClasses.Dock = DockStyle.Fill;
            this.dgv_MatClasses.DT = null;
            this.dgv_MatClasses.DVCriteriaSet = null;
            this.dgv_MatClasses.Location = new Point(452, 9);
            this.dgv_MatClasses.Margin = new Padding(3, 3, 0, 3);
            this.dgv_MatClasses.MultiSelect = false;
            this.dgv_MatClasses.Name = "dgv_MatClasses";
            this.dgv_MatClasses.ReadOnly = true;
            this.dgv_MatClasses.RowHeadersVisible = false;
            wtDataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle4.BackColor = SystemColors.Window;
            wtDataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle4.Format = "G";
            wtDataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.dgv_MatClasses.RowsDefaultCellStyle = wtDataGridViewCellStyle4;
            this.dgv_MatClasses.RowTemplate.Height = 16;
            this.dgv_MatClasses.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgv_MatClasses.SelectedValue = null;
            this.dgv_MatClasses.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_MatClasses.ShowCellToolTips = false;
            this.dgv_MatClasses.Size = new Size(219, 195);
            this.dgv_MatClasses.SortBy = "";
            this.dgv_MatClasses.SQL = "";
            this.dgv_MatClasses.TabIndex = 2;
            this.dgv_MatClasses.ValueMember = "Nr";
            this.dgv_MatClasses.ValueMemberColumnName = "colID";
            this.dgv_MatClasses.CellDoubleClick += new DataGridViewCellEventHandler(this.MatClasses_CellDoubleClick);
            this.dgv_MatClasses.SelectionChanged += new EventHandler(this.dgv_MatClasses_SelectionChanged);
            this.dgv_MatClasses.KeyPress += new KeyPressEventHandler(this.MatClasses_KeyPress);
            // 
            // dgv_MatGroups1
            // 
            this.dgv_MatGroups1.AllowUserToAddRows = false;
            this.dgv_MatGroups1.AllowUserToDeleteRows = false;
            this.dgv_MatGroups1.AllowUserToOrderColumns = true;
            this.dgv_MatGroups1.AllowUserToResizeColumns = false;
            this.dgv_MatGroups1.AllowUserToResizeRows = false;
            wtDataGridViewEvenRowsCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewEvenRowsCellStyle3.BackColor = Color.WhiteSmoke;
            wtDataGridViewEvenRowsCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewEvenRowsCellStyle3.ForeColor = SystemColors.ControlText;
            wtDataGridViewEvenRowsCellStyle3.Format = "G";
            wtDataGridViewEvenRowsCellStyle3.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewEvenRowsCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewEvenRowsCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgv_MatGroups1.AlternatingRowsDefaultCellStyle = wtDataGridViewEvenRowsCellStyle3;
            this.dgv_MatGroups1.AutoFilter = false;
            this.dgv_MatGroups1.AutoGenerateColumns = false;
            this.dgv_MatGroups1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_MatGroups1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgv_MatGroups1.BackgroundColor = SystemColors.Window;
            this.dgv_MatGroups1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgv_MatGroups1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_MatGroups1.ColumnHeadersVisible = false;
            this.dgv_MatGroups1.Counter = 0;
            this.dgv_MatGroups1.CriteriaSet = null;
            wtDataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle5.BackColor = Color.White;
            wtDataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F);
            wtDataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle5.Format = "G";
            wtDataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.dgv_MatGroups1.DefaultCellStyle = wtDataGridViewCellStyle5;
            this.dgv_MatGroups1.Dock = DockStyle.Fill;
            this.dgv_MatGroups1.DT = null;
            this.dgv_MatGroups1.DVCriteriaSet = null;
            this.dgv_MatGroups1.Location = new Point(6, 9);
            this.dgv_MatGroups1.Margin = new Padding(0, 3, 3, 3);
            this.dgv_MatGroups1.MultiSelect = false;
            this.dgv_MatGroups1.Name = "dgv_MatGroups1";
            this.dgv_MatGroups1.ReadOnly = true;
            this.dgv_MatGroups1.RowHeadersVisible = false;
            wtDataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle6.BackColor = SystemColors.Window;
            wtDataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle6.Format = "G";
            wtDataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            this.dgv_MatGroups1.RowsDefaultCellStyle = wtDataGridViewCellStyle6;
            this.dgv_MatGroups1.RowTemplate.Height = 16;
            this.dgv_MatGroups1.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgv_MatGroups1.SelectedValue = null;
            this.dgv_MatGroups1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_MatGroups1.ShowCellToolTips = false;
            this.dgv_MatGroups1.Size = new Size(216, 195);
            this.dgv_MatGroups1.SortBy = "";
            this.dgv_MatGroups1.SQL = "";
            this.dgv_MatGroups1.TabIndex = 0;
            this.dgv_MatGroups1.ValueMember = "Nr";
            this.dgv_MatGroups1.ValueMemberColumnName = "colID";
            this.dgv_MatGroups1.SelectionChanged += new EventHandler(this.dgv_MatGroups1_SelectionChanged);
            // 
            // dgv_MatGroups2
            // 
            this.dgv_MatGroups2.AllowUserToAddRows = false;
            this.dgv_MatGroups2.AllowUserToDeleteRows = false;
            this.dgv_MatGroups2.AllowUserToOrderColumns = true;
            this.dgv_MatGroups2.AllowUserToResizeColumns = false;
            this.dgv_MatGroups2.AllowUserToResizeRows = false;
            wtDataGridViewEvenRowsCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewEvenRowsCellStyle4.BackColor = Color.WhiteSmoke;
            wtDataGridViewEvenRowsCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewEvenRowsCellStyle4.ForeColor = SystemColors.ControlText;
            wtDataGridViewEvenRowsCellStyle4.Format = "G";
            wtDataGridViewEvenRowsCellStyle4.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewEvenRowsCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewEvenRowsCellStyle4.WrapMode = DataGridViewTriState.False;
            this.dgv_MatGroups2.AlternatingRowsDefaultCellStyle = wtDataGridViewEvenRowsCellStyle4;
            this.dgv_MatGroups2.AutoFilter = false;
            this.dgv_MatGroups2.AutoGenerateColumns = false;
            this.dgv_MatGroups2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_MatGroups2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgv_MatGroups2.BackgroundColor = SystemColors.Window;
            this.dgv_MatGroups2.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgv_MatGroups2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_MatGroups2.ColumnHeadersVisible = false;
            this.dgv_MatGroups2.Counter = 0;
            this.dgv_MatGroups2.CriteriaSet = null;
            wtDataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle7.BackColor = Color.White;
            wtDataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25F);
            wtDataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle7.Format = "G";
            wtDataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            this.dgv_MatGroups2.DefaultCellStyle = wtDataGridViewCellStyle7;
            this.dgv_MatGroups2.Dock = DockStyle.Fill;
            this.dgv_MatGroups2.DT = null;
            this.dgv_MatGroups2.DVCriteriaSet = null;
            this.dgv_MatGroups2.Location = new Point(228, 9);
            this.dgv_MatGroups2.MultiSelect = false;
            this.dgv_MatGroups2.Name = "dgv_MatGroups2";
            this.dgv_MatGroups2.ReadOnly = true;
            this.dgv_MatGroups2.RowHeadersVisible = false;
            wtDataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle8.BackColor = SystemColors.Window;
            wtDataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle8.Format = "G";
            wtDataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            this.dgv_MatGroups2.RowsDefaultCellStyle = wtDataGridViewCellStyle8;
            this.dgv_MatGroups2.RowTemplate.Height = 16;
            this.dgv_MatGroups2.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgv_MatGroups2.SelectedValue = null;
            this.dgv_MatGroups2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_MatGroups2.ShowCellToolTips = false;
            this.dgv_MatGroups2.Size = new Size(218, 195);
            this.dgv_MatGroups2.SortBy = "";
            this.dgv_MatGroups2.SQL = "";
            this.dgv_MatGroups2.TabIndex = 1;
            this.dgv_MatGroups2.ValueMember = "Nr";
            this.dgv_MatGroups2.ValueMemberColumnName = "colID";
            this.dgv_MatGroups2.SelectionChanged += new EventHandler(this.dgv_MatGroups2_SelectionChanged);
            // 
            // dgvMCMaterials
            // 
            this.dgvMCMaterials.AllowUserToAddRows = false;
            this.dgvMCMaterials.AllowUserToDeleteRows = false;
            this.dgvMCMaterials.AllowUserToOrderColumns = true;
            this.dgvMCMaterials.AllowUserToResizeColumns = false;
            this.dgvMCMaterials.AllowUserToResizeRows = false;
            wtDataGridViewEvenRowsCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewEvenRowsCellStyle5.BackColor = Color.WhiteSmoke;
            wtDataGridViewEvenRowsCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewEvenRowsCellStyle5.ForeColor = SystemColors.ControlText;
            wtDataGridViewEvenRowsCellStyle5.Format = "G";
            wtDataGridViewEvenRowsCellStyle5.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewEvenRowsCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewEvenRowsCellStyle5.WrapMode = DataGridViewTriState.False;
            this.dgvMCMaterials.AlternatingRowsDefaultCellStyle = wtDataGridViewEvenRowsCellStyle5;
            this.dgvMCMaterials.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvMCMaterials.AutoFilter = false;
            this.dgvMCMaterials.AutoGenerateColumns = false;
            this.dgvMCMaterials.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMCMaterials.BackgroundColor = SystemColors.Window;
            this.dgvMCMaterials.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvMCMaterials.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMCMaterials.Counter = 0;
            this.dgvMCMaterials.CriteriaSet = null;
            wtDataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle9.BackColor = Color.White;
            wtDataGridViewCellStyle9.Font = new Font("Microsoft Sans Serif", 8.25F);
            wtDataGridViewCellStyle9.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle9.Format = "G";
            wtDataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle9.WrapMode = DataGridViewTriState.False;
            this.dgvMCMaterials.DefaultCellStyle = wtDataGridViewCellStyle9;
            this.dgvMCMaterials.DT = null;
            this.dgvMCMaterials.DVCriteriaSet = null;
            this.dgvMCMaterials.Location = new Point(2, 246);
            this.dgvMCMaterials.Margin = new Padding(0, 3, 0, 3);
            this.dgvMCMaterials.MultiSelect = false;
            this.dgvMCMaterials.Name = "dgvMCMaterials";
            this.dgvMCMaterials.parentMatClassNr = 0;
            this.dgvMCMaterials.ReadOnly = true;
            this.dgvMCMaterials.RowHeadersVisible = false;
            wtDataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            wtDataGridViewCellStyle10.BackColor = SystemColors.Window;
            wtDataGridViewCellStyle10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            wtDataGridViewCellStyle10.ForeColor = SystemColors.ControlText;
            wtDataGridViewCellStyle10.Format = "G";
            wtDataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            wtDataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            wtDataGridViewCellStyle10.WrapMode = DataGridViewTriState.False;
            this.dgvMCMaterials.RowsDefaultCellStyle = wtDataGridViewCellStyle10;
            this.dgvMCMaterials.RowTemplate.Height = 16;
            this.dgvMCMaterials.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvMCMaterials.SelectedValue = null;
            this.dgvMCMaterials.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMCMaterials.ShowCellToolTips = false;
            this.dgvMCMaterials.Size = new Size(665, 142);
            this.dgvMCMaterials.SortBy = "";
            this.dgvMCMaterials.SQL = "";
            this.dgvMCMaterials.TabIndex = 5;
            this.dgvMCMaterials.ValueMember = "Nr";
            this.dgvMCMaterials.ValueMemberColumnName = "colID";
            this.dgvMCMaterials.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvMCMaterials_CellDoubleClick);
            this.dgvMCMaterials.SelectionChanged += new EventHandler(this.dgvMCMaterials_SelectionChanged);
            // 
            // tabMatClass
            // 
            this.tabMatClass.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabMatClass.Controls.Add(this.tabMaterialsPage);
            this.tabMatClass.Controls.Add(this.tabClassificationPage);
            this.tabMatClass.Location = new Point(0, 0);
            this.tabMatClass.Name = "tabMatClass";
            this.tabMatClass.SelectedIndex = 0;
            this.tabMatClass.Size = new Size(681, 449);
            this.tabMatClass.TabIndex = 0;
            // 
            // tabMaterialsPage
            // 
            this.tabMaterialsPage.Controls.Add(this.btnPrintMaterials);
            this.tabMaterialsPage.Controls.Add(this.btnEditMaterial);
            this.tabMaterialsPage.Controls.Add(this.btnCancelMaterial);
            this.tabMaterialsPage.Controls.Add(this.btnSelectMaterial);
            this.tabMaterialsPage.Controls.Add(this.tableLayoutPanel2);
            this.tabMaterialsPage.Controls.Add(this.dgvMaterials);
            this.tabMaterialsPage.Location = new Point(4, 22);
            this.tabMaterialsPage.Name = "tabMaterialsPage";
            this.tabMaterialsPage.Padding = new Padding(3);
            this.tabMaterialsPage.Size = new Size(673, 423);
            this.tabMaterialsPage.TabIndex = 0;
            this.tabMaterialsPage.Text = "Materials";
            this.tabMaterialsPage.ToolTipText = "Search materials";
            this.tabMaterialsPage.UseVisualStyleBackColor = true;
            // 
            // btnPrintMaterials
            // 
            this.btnPrintMaterials.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPrintMaterials.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnPrintMaterials.FlatAppearance.BorderSize = 0;
            this.btnPrintMaterials.Font = null;
            this.btnPrintMaterials.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnPrintMaterials.Image = cmono.Printer_24x24;
            this.btnPrintMaterials.Location = new Point(3, 390);
            this.btnPrintMaterials.Name = "btnPrintMaterials";
            this.btnPrintMaterials.Size = new Size(30, 30);
            this.btnPrintMaterials.TabIndex = 5;
            this.btnPrintMaterials.Tag = "/T";
            this.btnPrintMaterials.UseVisualStyleBackColor = true;
            this.btnPrintMaterials.Click += new EventHandler(this.btnPrintMaterials_Click);
            // 
            // btnEditMaterial
            // 
            this.btnEditMaterial.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnEditMaterial.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnEditMaterial.Font = null;
            this.btnEditMaterial.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnEditMaterial.Location = new Point(592, 394);
            this.btnEditMaterial.Name = "btnEditMaterial";
            this.btnEditMaterial.Size = new Size(75, 23);
            this.btnEditMaterial.TabIndex = 2;
            this.btnEditMaterial.Text = "Preview";
            this.btnEditMaterial.UseVisualStyleBackColor = true;
            this.btnEditMaterial.Click += new EventHandler(this.btnEditMaterial_Click);
            // 
            // btnCancelMaterial
            // 
            this.btnCancelMaterial.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelMaterial.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnCancelMaterial.DialogResult = DialogResult.Cancel;
            this.btnCancelMaterial.Font = null;
            this.btnCancelMaterial.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnCancelMaterial.Location = new Point(511, 394);
            this.btnCancelMaterial.Name = "btnCancelMaterial";
            this.btnCancelMaterial.Size = new Size(75, 23);
            this.btnCancelMaterial.TabIndex = 4;
            this.btnCancelMaterial.Text = "Cancel";
            this.btnCancelMaterial.UseVisualStyleBackColor = true;
            this.btnCancelMaterial.Click += new EventHandler(this.btnCancelMaterial_Click);
            // 
            // btnSelectMaterial
            // 
            this.btnSelectMaterial.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSelectMaterial.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnSelectMaterial.Font = null;
            this.btnSelectMaterial.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnSelectMaterial.Location = new Point(430, 394);
            this.btnSelectMaterial.Name = "btnSelectMaterial";
            this.btnSelectMaterial.Size = new Size(75, 23);
            this.btnSelectMaterial.TabIndex = 3;
            this.btnSelectMaterial.Text = "Select";
            this.btnSelectMaterial.UseVisualStyleBackColor = true;
            this.btnSelectMaterial.Click += new EventHandler(this.btnSelectMaterial_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 78F));
            this.tableLayoutPanel2.Controls.Add(this.lblCounter, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.customCriteria2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.customCriteria1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.customCriteria0, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkMineOnly, 3, 0);
            this.tableLayoutPanel2.Location = new Point(-1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(671, 29);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lblCounter
            // 
            this.lblCounter.Anchor = AnchorStyles.Right;
            this.lblCounter.AutoSize = true;
            this.lblCounter.Location = new Point(655, 8);
            this.lblCounter.Name = "lblCounter";
            this.lblCounter.Size = new Size(13, 13);
            this.lblCounter.TabIndex = 4;
            this.lblCounter.Text = "0";
            this.lblCounter.TextAlign = ContentAlignment.MiddleRight;
            // 
            // customCriteria2
            // 
            this.customCriteria2.Criterion = null;
            this.customCriteria2.Dock = DockStyle.Fill;
            this.customCriteria2.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.customCriteria2.Location = new Point(249, 3);
            this.customCriteria2.Name = "customCriteria2";
            this.customCriteria2.Size = new Size(117, 20);
            this.customCriteria2.TabIndex = 2;
            // 
            // customCriteria1
            // 
            this.customCriteria1.Criterion = null;
            this.customCriteria1.Dock = DockStyle.Fill;
            this.customCriteria1.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.customCriteria1.Location = new Point(126, 3);
            this.customCriteria1.Name = "customCriteria1";
            this.customCriteria1.Size = new Size(117, 20);
            this.customCriteria1.TabIndex = 1;
            // 
            // customCriteria0
            // 
            this.customCriteria0.Criterion = null;
            this.customCriteria0.Dock = DockStyle.Fill;
            this.customCriteria0.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.customCriteria0.Location = new Point(3, 3);
            this.customCriteria0.Name = "customCriteria0";
            this.customCriteria0.Size = new Size(117, 20);
            this.customCriteria0.TabIndex = 0;
            // 
            // chkMineOnly
            // 
            this.chkMineOnly.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkMineOnly.AutoSize = true;
            this.chkMineOnly.Criterion = null;
            this.chkMineOnly.Location = new Point(372, 3);
            this.chkMineOnly.Name = "chkMineOnly";
            this.chkMineOnly.ReverseLogic = false;
            this.chkMineOnly.Size = new Size(62, 23);
            this.chkMineOnly.TabIndex = 3;
            this.chkMineOnly.Text = "My only";
            this.chkMineOnly.UseVisualStyleBackColor = true;
            // 
            // tabClassificationPage
            // 
            this.tabClassificationPage.Controls.Add(this.btnPrintMCMaterials);
            this.tabClassificationPage.Controls.Add(this.btnEditMatClass);
            this.tabClassificationPage.Controls.Add(this.lblQuality);
            this.tabClassificationPage.Controls.Add(this.lblDescription);
            this.tabClassificationPage.Controls.Add(this.lblDMC);
            this.tabClassificationPage.Controls.Add(this.label1);
            this.tabClassificationPage.Controls.Add(this.tableLayoutPanel1);
            this.tabClassificationPage.Controls.Add(this.btnCancelClass);
            this.tabClassificationPage.Controls.Add(this.dgvMCMaterials);
            this.tabClassificationPage.Controls.Add(this.btnSelectMatClass);
            this.tabClassificationPage.Location = new Point(4, 22);
            this.tabClassificationPage.Name = "tabClassificationPage";
            this.tabClassificationPage.Padding = new Padding(3);
            this.tabClassificationPage.Size = new Size(673, 423);
            this.tabClassificationPage.TabIndex = 1;
            this.tabClassificationPage.Tag = "/T";
            this.tabClassificationPage.Text = "Classification";
            this.tabClassificationPage.ToolTipText = "Select material class";
            this.tabClassificationPage.UseVisualStyleBackColor = true;
            // 
            // btnPrintMCMaterials
            // 
            this.btnPrintMCMaterials.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPrintMCMaterials.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnPrintMCMaterials.FlatAppearance.BorderSize = 0;
            this.btnPrintMCMaterials.Font = null;
            this.btnPrintMCMaterials.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnPrintMCMaterials.Image = cmono.Printer_24x24;
            this.btnPrintMCMaterials.Location = new Point(3, 390);
            this.btnPrintMCMaterials.Name = "btnPrintMCMaterials";
            this.btnPrintMCMaterials.Size = new Size(30, 30);
            this.btnPrintMCMaterials.TabIndex = 9;
            this.btnPrintMCMaterials.Tag = "/T";
            this.btnPrintMCMaterials.UseVisualStyleBackColor = true;
            this.btnPrintMCMaterials.Click += new EventHandler(this.btnPrintMCMaterials_Click);
            // 
            // btnEditMatClass
            // 
            this.btnEditMatClass.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnEditMatClass.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnEditMatClass.Font = null;
            this.btnEditMatClass.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnEditMatClass.Location = new Point(592, 394);
            this.btnEditMatClass.Name = "btnEditMatClass";
            this.btnEditMatClass.Size = new Size(75, 23);
            this.btnEditMatClass.TabIndex = 6;
            this.btnEditMatClass.Text = "Preview";
            this.btnEditMatClass.UseVisualStyleBackColor = true;
            this.btnEditMatClass.Click += new EventHandler(this.btnEditMatClass_Click);
            // 
            // lblQuality
            // 
            this.lblQuality.BorderStyle = BorderStyle.FixedSingle;
            this.lblQuality.Location = new Point(431, 4);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.ReadOnly = true;
            this.lblQuality.Size = new Size(212, 20);
            this.lblQuality.TabIndex = 3;
            this.lblQuality.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.BorderStyle = BorderStyle.FixedSingle;
            this.lblDescription.Location = new Point(215, 4);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.ReadOnly = true;
            this.lblDescription.Size = new Size(212, 20);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.TabStop = false;
            // 
            // lblDMC
            // 
            this.lblDMC.BorderStyle = BorderStyle.FixedSingle;
            this.lblDMC.Location = new Point(152, 4);
            this.lblDMC.Name = "lblDMC";
            this.lblDMC.ReadOnly = true;
            this.lblDMC.Size = new Size(58, 20);
            this.lblDMC.TabIndex = 1;
            this.lblDMC.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(144, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "active Material Class:";
            this.label1.TextAlign = ContentAlignment.TopRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32.9771F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.74046F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.28244F));
            this.tableLayoutPanel1.Controls.Add(this.dgv_MatClasses, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgv_MatGroups2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgv_MatGroups1, 0, 0);
            this.tableLayoutPanel1.Location = new Point(-4, 26);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(6);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 201F));
            this.tableLayoutPanel1.Size = new Size(677, 213);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // btnCancelClass
            // 
            this.btnCancelClass.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelClass.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnCancelClass.Font = null;
            this.btnCancelClass.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnCancelClass.Location = new Point(511, 394);
            this.btnCancelClass.Name = "btnCancelClass";
            this.btnCancelClass.Size = new Size(75, 23);
            this.btnCancelClass.TabIndex = 8;
            this.btnCancelClass.Text = "Cancel";
            this.btnCancelClass.UseVisualStyleBackColor = true;
            this.btnCancelClass.Click += new EventHandler(this.btnCancelClass_Click);
            // 
            // btnSelectMatClass
            // 
            this.btnSelectMatClass.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSelectMatClass.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnSelectMatClass.Font = null;
            this.btnSelectMatClass.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnSelectMatClass.Location = new Point(430, 394);
            this.btnSelectMatClass.Name = "btnSelectMatClass";
            this.btnSelectMatClass.Size = new Size(75, 23);
            this.btnSelectMatClass.TabIndex = 7;
            this.btnSelectMatClass.Text = "Select";
            this.btnSelectMatClass.UseVisualStyleBackColor = true;
            this.btnSelectMatClass.Click += new EventHandler(this.btnSelectMatClass_Click);
            // 
            // MaterialForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelMaterial;
            this.ClientSize = new Size(683, 500);
            this.MinimumSize = new Size(683, 500);
            this.Name = "MaterialForm";
            this.Padding = new Padding(1, 1, 1, 17);
            this.Text = "Select Material";
            this.FormClosed += new FormClosedEventHandler(this.MaterialForm_FormClosed);
            this.Load += new EventHandler(this.MaterialForm_Load);
            this.WTViewContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvMaterials)).EndInit();
            ((ISupportInitialize)(this.dgv_MatClasses)).EndInit();
            ((ISupportInitialize)(this.dgv_MatGroups1)).EndInit();
            ((ISupportInitialize)(this.dgv_MatGroups2)).EndInit();
            ((ISupportInitialize)(this.dgvMCMaterials)).EndInit();
            this.tabMatClass.ResumeLayout(false);
            this.tabMaterialsPage.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabClassificationPage.ResumeLayout(false);
            this.tabClassificationPage.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The cast needs MaterialsDGV to be an MCMaterialsDGV. It picks the grid on the visible
        /// page.
        /// </summary>
        private MCMaterialsDGV currentDgv { get { return tabMatClass.SelectedTab == tabMaterialsPage ? (MCMaterialsDGV)dgvMaterials : (MCMaterialsDGV)dgvMCMaterials; } }

        /// <summary>
        /// Exceptions are swallowed, for example when no row is selected and SelectedRows[0]
        /// throws. With an empty grid this does nothing.
        /// </summary>
        public void ShowNextSearchEntry()
        {
            // Reads from whichever grid is on the visible page, through currentDgv.
            try
            {
                // GetNextRow returns -1 past the last visible row, and GetSearchEntry then leaves
                // the selection where it is.
                int nextRowNr = currentDgv.Rows.GetNextRow(currentDgv.SelectedRows[0].Index, DataGridViewElementStates.Visible);
                int lastVisibleRowNr = currentDgv.Rows.GetLastRow(DataGridViewElementStates.Visible);
                GetSearchEntry(currentDgv, nextRowNr, lastVisibleRowNr);
            }
            catch
            {
            }
        }

        public void ShowPrevSearchEntry()
        {
            try
            {
                // GetPreviousRow returns -1 before the first visible row, so the selection stays
                // where it is.
                int prevRowNr = currentDgv.Rows.GetPreviousRow(currentDgv.SelectedRows[0].Index, DataGridViewElementStates.Visible);
                int firstVisibleRowNr = currentDgv.Rows.GetFirstRow(DataGridViewElementStates.Visible);
                GetSearchEntry(currentDgv, prevRowNr, firstVisibleRowNr);
            }
            catch { }
        }

        /// <summary>
        /// Moves the selection to rowNr when rowNr is a real row, and reports it to the caller. The
        /// third argument is not read here.
        /// </summary>
        private void GetSearchEntry(WTDataGridView dgv, int rowNr, int firstOrLastRowNr)
        {
            if (rowNr > -1)
            {
                // The old row is deselected first, so only the new row stays selected.
                dgv.SelectedRows[0].Selected = false;
                dgv.Rows[rowNr].Selected = true;
                // Setting CurrentCell in the first visible column makes the row current and
                // scrolls it into view.
                dgv.CurrentCell = dgv.Rows[rowNr].Cells[dgv.FirstVisibleColIndex];
                if (dgv.IsItemSelected)
                {
                    // Each step reports the newly selected material without hiding the form, so
                    // the caller can follow along. With no active material it raises Cancelled
                    // instead.
                    updateEditMaterialForm();
                }
            }
        }

        /// <summary>
        /// Sends the active material with no class and keeps the form open. The material comes from
        /// the grid on the visible page.
        /// </summary>
        private void updateEditMaterialForm()
        {
            ReturnResultToTheCaller(ActiveMaterialNr, null, false);
        }
    }
}
