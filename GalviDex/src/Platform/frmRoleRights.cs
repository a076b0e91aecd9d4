/*
 * Loads a role-rights model from the role service, binds one check box per right to a model
 * property, and saves every later toggle straight back through the service. Choosing a role in the
 * list refreshes the same model for that role. The _initModel and _initDataBinding flags keep the
 * save handler quiet while the service or the binding pushes values into the boxes. Some boxes are
 * parents whose checking forces their listed children on and locks them. DataBinding reads _model,
 * so it depends on InitModel having filled it first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Models;

namespace GalviDex.Platform
{
    public partial class frmRoleRights : WTTechForm
    {
        protected readonly IRoleService _roleService;
        /// <summary>
        /// Single model shared by binding, the save handler and role switching; it is refreshed in
        /// place per role rather than replaced when the role changes.
        /// </summary>
        private RoleRightModel _model;
        /// <summary>
        /// True while the service writes into the model, so box changes caused by that write are
        /// not saved back as user edits.
        /// </summary>
        private bool _initModel;
        private bool _initDataBinding;

        /// <summary>
        /// When true, Load selects the role with the highest UserRoleId instead of leaving the
        /// list's default selection.
        /// </summary>
        public bool showLastAddRoleRights = false;

        public frmRoleRights(IRoleService roleService)
        {
            _roleService = roleService;
            InitializeComponent();

            // Parent links are set up before any binding pushes values, so the first bound state
            // already checks and locks dependent boxes.
            InititializeControlsToRights();
        }

        /// <summary>
        /// Checking the parent forces every descendant checked and disables it; unchecking only
        /// re-enables the descendants and leaves their values as they were.
        /// </summary>
        private class CheckBoxWithDescendants : CheckBox
        {
            public List<CheckBox> Descendants = new List<CheckBox>();

            protected override void OnCheckedChanged(EventArgs e)
            {
                base.OnCheckedChanged(e);

                foreach (CheckBox cbx in Descendants)
                {
                    // Setting a child raises its own CheckedChanged, so outside the init phases
                    // the child's right is saved too.
                    if (Checked) cbx.Checked = true;
                    cbx.Enabled = !Checked;
                }
            }
        }

        private void InititializeControlsToRights()
        {
            // Administration implies the three other global rights.
            cbxAdministration.Descendants.Add(cbxChangePWD);
            cbxAdministration.Descendants.Add(cbxQLanriNorLic);
            cbxAdministration.Descendants.Add(cbxQCNCLic);

            // New/Delete implies both read and write for the same area.
            cbxPartsND.Descendants.Add(cbxPartsR);
            cbxPartsND.Descendants.Add(cbxPartsW);

            cbxToolsND.Descendants.Add(cbxToolsR);
            cbxToolsND.Descendants.Add(cbxToolsW);

            cbxListsND.Descendants.Add(cbxListsR);
            cbxListsND.Descendants.Add(cbxListsW);

            cbxPicsND.Descendants.Add(cbxPicsR);
            cbxPicsND.Descendants.Add(cbxPicsW);

            cbxCutDataND.Descendants.Add(cbxCutDataR);
            cbxCutDataND.Descendants.Add(cbxCutDataW);

            // In the process module write implies read.
            cbxJobMasterW.Descendants.Add(cbxJobMasterR);
            cbxDuplosW.Descendants.Add(cbxDuplosR);
            cbxLocationsW.Descendants.Add(cbxLocationsR);
        }

        protected override void InitModel()
        {
            // Set before the service fills the model so that CheckedChanged events raised
            // meanwhile do not trigger saves.
            _initModel = true;
            this.UseWaitCursor = true;
            _model = _roleService.GetModel<RoleRightModel>();
            _model = _roleService.Refresh(_model);
            this.UseWaitCursor = false;
            _initModel = false;

            base.InitModel();
        }

        protected override void DataBinding()
        {
            _initDataBinding = true;

            // The list shows each role's UserRole and uses UserRoleId as its value.
            lstRoles.DataSource = _model.Roles;
            lstRoles.DisplayMember = "UserRole";
            lstRoles.ValueMember = "UserRoleId";

            // The first argument is the model property name; any_cbx_CheckedChanged reads it back
            // from the binding to know which right to save, so it must match a RoleRightModel
            // property.
            BindingFormats = new BindingFormat[]
            {
                new BindingFormat("Administration", cbxAdministration, null, "G", null),
                new BindingFormat("ChangePWD", cbxChangePWD, null, "G", null),
                new BindingFormat("QLanriNorLic", cbxQLanriNorLic, null, "G", null),
                new BindingFormat("QCNCLic", cbxQCNCLic, null, "G", null),
                new BindingFormat("SelectedRole", lstRoles, null, "G", null),
                new BindingFormat("Parts_R", cbxPartsR, null, "G", null),
                new BindingFormat("Parts_W", cbxPartsW, null, "G", null),
                new BindingFormat("Parts_ND", cbxPartsND, null, "G", null),
                new BindingFormat("Tools_R", cbxToolsR, null, "G", null),
                new BindingFormat("Tools_W", cbxToolsW, null, "G", null),
                new BindingFormat("Tools_ND", cbxToolsND, null, "G", null),
                new BindingFormat("ToolPartsCatalog", cbxToolPartsCatalog, null, "G", null),
                new BindingFormat("Lists_R", cbxListsR, null, "G", null),
                new BindingFormat("Lists_W", cbxListsW, null, "G", null),
                new BindingFormat("Lists_ND", cbxListsND, null, "G", null),
                new BindingFormat("Pics_R", cbxPicsR, null, "G", null),
                new BindingFormat("Pics_W", cbxPicsW, null, "G", null),
                new BindingFormat("Pics_ND", cbxPicsND, null, "G", null),
                new BindingFormat("CutData_R", cbxCutDataR, null, "G", null),
                new BindingFormat("CutData_W", cbxCutDataW, null, "G", null),
                new BindingFormat("CutData_ND", cbxCutDataND, null, "G", null),
                new BindingFormat("CAMs", cbxCAMs, null, "G", null),
                new BindingFormat("Classes", cbxClasses, null, "G", null),
                new BindingFormat("Groups", cbxGroups, null, "G", null),
                new BindingFormat("Machines", cbxMachines, null, "G", null),
                new BindingFormat("Masks", cbxMasks, null, "G", null),
                new BindingFormat("MatchCodes", cbxMatchcodes, null, "G", null),
                new BindingFormat("Materials", cbxMaterials, null, "G", null),
                new BindingFormat("Catalogs", cbxCatalogs, null, "G", null),
                new BindingFormat("DXFConfig", cbxDXFConfig, null, "G", null),
                new BindingFormat("PCS_JobMaster_R", cbxJobMasterR, null, "G", null),
                new BindingFormat("PCS_Duplos_R", cbxDuplosR, null, "G", null),
                new BindingFormat("PCS_Locations_R", cbxLocationsR, null, "G", null),
                new BindingFormat("PCS_JobMaster_W", cbxJobMasterW, null, "G", null),
                new BindingFormat("PCS_Duplos_W", cbxDuplosW, null, "G", null),
                new BindingFormat("PCS_Locations_W", cbxLocationsW, null, "G", null),
                new BindingFormat("PCS_UnrestrictedNetListEdit", cbxUnrestrictedNetListEdit, null, "G", null),
                new BindingFormat("PCS_JC80_R", cbxJC80R, null, "G", null),
                new BindingFormat("PCS_JC70_R", cbxJC70R, null, "G", null),
                new BindingFormat("PCS_JC60_R", cbxJC60R, null, "G", null),
                new BindingFormat("PCS_JC50_R", cbxJC50R, null, "G", null),
                new BindingFormat("PCS_JC40_R", cbxJC40R, null, "G", null),
                new BindingFormat("PCS_JC30_R", cbxJC30R, null, "G", null),
                new BindingFormat("PCS_JC20_R", cbxJC20R, null, "G", null),
                new BindingFormat("PCS_JC10_R", cbxJC10R, null, "G", null),
                new BindingFormat("PCS_JC00_R", cbxJC00R, null, "G", null),
                new BindingFormat("PCS_JC80_W", cbxJC80W, null, "G", null),
                new BindingFormat("PCS_JC70_W", cbxJC70W, null, "G", null),
                new BindingFormat("PCS_JC60_W", cbxJC60W, null, "G", null),
                new BindingFormat("PCS_JC50_W", cbxJC50W, null, "G", null),
                new BindingFormat("PCS_JC40_W", cbxJC40W, null, "G", null),
                new BindingFormat("PCS_JC30_W", cbxJC30W, null, "G", null),
                new BindingFormat("PCS_JC20_W", cbxJC20W, null, "G", null),
                new BindingFormat("PCS_JC10_W", cbxJC10W, null, "G", null),
                new BindingFormat("PCS_JC00_W", cbxJC00W, null, "G", null),
                new BindingFormat("NCFolder_R", cbxNCFolder_R, null, "G", null),
                new BindingFormat("NCFolder_W", cbxNCFolder_W, null, "G", null),
                new BindingFormat("NCFolder_ID", cbxNCFolder_ID, null, "G", null),
                new BindingFormat("NCFolder_CST", cbxNCFolder_CST, null, "G", null),
                new BindingFormat("NCFolder_N", cbxNCFolder_N, null, "G", null),
                new BindingFormat("NCFolder_D", cbxNCFolder_D, null, "G", null),
                new BindingFormat("NCFolder_S", cbxNCFolder_S, null, "G", null),
                new BindingFormat("NCOFiles_RE", cbxNCOFiles_RE, null, "G", null),
                new BindingFormat("NCOFiles_RF", cbxNCOFiles_RF, null, "G", null),
                new BindingFormat("NCOFiles_RG", cbxNCOFiles_RG, null, "G", null),
                new BindingFormat("NCOFiles_RA", cbxNCOFiles_RA, null, "G", null),

                new BindingFormat("Addresses", cbxAddresses, null, "G", null),
                new BindingFormat("PriceList", cbxPriceList, null, "G", null),
                new BindingFormat("LogisticsSetup", cbxLogisticsSetup, null, "G", null),

                new BindingFormat("rc_cascade", cbxRCCascade, null, "G", null),
                new BindingFormat("rc_tracking", cbxRCTracking, null, "G", null),
                new BindingFormat("rc_settings", cbxRCSettingsManagement, null, "G", null),

                new BindingFormat("Presetting", cbxPresetting, null, "G", null),
                new BindingFormat("MEM", cbxMEM, null, "G", null),
                new BindingFormat("RptDesigner", cbxRptDesigner, null, "G", null)
                };

            WTForms.BindControls(_model, BindingFormats);
            // Handlers are attached while _initDataBinding is still true, so the bound values just
            // loaded are not saved back.
            SetEventHandlers_CheckBoxes_CheckedChange();

            _initDataBinding = false;

            // Runs after the flag is cleared, so if the Admins role lacked Administration, forcing
            // it on here is saved through the handler.
            EnOrDisableAdministrationCheckbox();
        }

        private void EnOrDisableAdministrationCheckbox()
        {
            // Requires a selected role; the name test ignores case, so "admins" also counts.
            bool bAdmins = ((RoleItemModel)lstRoles.SelectedItem).UserRole.Equals("Admins", StringComparison.InvariantCultureIgnoreCase);
            // Never clears the box: for Admins it forces true, for any other role the current
            // value stays.
            cbxAdministration.Checked = cbxAdministration.Checked || bAdmins;
            // Only Admins gets a locked box, which keeps the last administration right from being
            // removed there.
            cbxAdministration.Enabled = !bAdmins;
        }

        private void any_cbx_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDataBinding && !_initModel)
            {
                CheckBox cbx = (CheckBox)sender;
                // The first binding's field is the property name given in BindingFormats, e.g.
                // "Tools_W" for cbxToolsW.
                string propName = cbx.DataBindings[0].BindingMemberInfo.BindingField;
                PropertyInfo myPropInfo = _model.GetType().GetProperty(propName);
                // The model is updated before the service call so AddRemoveRoleRight sees the new
                // value; a missing property skips this step but the service is still called.
                if (myPropInfo != null) myPropInfo.SetValue(_model, cbx.Checked, null);
                _roleService.AddRemoveRoleRight(propName, _model);
            }
        }

        private void SetEventHandlers_CheckBoxes_CheckedChange()
        {
            foreach (BindingFormat b in BindingFormats)
            {
                Type t = b.Ctrl.GetType();
                // Matches exact type names, so the role list and any other control type get no
                // save handler.
                if (t.Name == "CheckBox" || t.Name == "CheckBoxWithDescendants")
                {
                    CheckBox cbx = (CheckBox)b.Ctrl;
                    cbx.CheckedChanged += any_cbx_CheckedChanged;
                }
            }
        }

        private void lstRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            _model.SelectedRole = (RoleItemModel)((ListBox)sender).SelectedItem;
            if (_model.SelectedRole != null)
            {
                // Suppresses saves while Refresh rewrites the bound boxes for the newly chosen
                // role.
                _initModel = true;
                _roleService.Refresh(_model);
                _initModel = false;

                // Called after the flag is cleared, so a forced Administration right for Admins is
                // persisted.
                EnOrDisableAdministrationCheckbox();
            }
            this.UseWaitCursor = false;
        }

        private void btnAllOn_Click(object sender, EventArgs e)
        {
            ChangeAllStates(true);
        }

        private void btnAllOff_Click(object sender, EventArgs e)
        {
            ChangeAllStates(false);
        }

        /// <summary>
        /// Affects only the visible tab page; the global rights box sits outside the tabs and is
        /// never changed here.
        /// </summary>
        private void ChangeAllStates(bool CheckedState)
        {
            try
            {
                this.UseWaitCursor = true;
                this.Painting = false;
                ClickBoxes(tabRights.SelectedTab, CheckedState);
                this.Painting = true;
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Walks the control tree depth-first in Controls order, and each changed box saves itself
        /// through its handler. Disabled boxes are skipped, so children locked by a checked parent
        /// stay checked. On these pages parents come before their children: with Off, cbxPartsND is
        /// cleared first, re-enabling cbxPartsR and cbxPartsW, which are then cleared too; with On,
        /// the parent checks and locks them before they are reached.
        /// </summary>
        private void ClickBoxes(Control sender, bool CheckedState)
        {
            foreach (Control ctrl in sender.Controls)
                ClickBoxes(ctrl, CheckedState);

            if (sender is CheckBox && sender.Enabled)
                ((CheckBox)sender).Checked = CheckedState;
        }

        private void frmRoleRights_Load(object sender, EventArgs e)
        {
            if(showLastAddRoleRights)
            {
                int maxRoleRightId = -1;
                int maxRoleRightIndex = -1;

                // A strict comparison keeps the first of equal ids; for ids 3, 7, 5 the result is
                // index 1.
                for (int i = 0; i < _model.Roles.Count; i++)
                {
                    if (maxRoleRightId < _model.Roles[i].UserRoleId)
                    {
                        maxRoleRightId = _model.Roles[i].UserRoleId;
                        maxRoleRightIndex = i;
                    }
                }

                // An empty list leaves the index at -1, and a maximum at index 0 also makes no
                // call, so the list's existing selection stays.
                if (maxRoleRightIndex > 0)
                    lstRoles.SetSelected(maxRoleRightIndex, true);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing needs no save step because every toggle was already written when it
            // happened.
            this.Close();
        }
    }
}
