/*
 * Manages which users belong to which role through three list boxes (roles, assigned users,
 * available users) bound to the collections of a RolesModel. List events copy the picked item into
 * _model. The action handlers pass _model or its selected items to the role and user services,
 * then clear and refill the bound collections from the services, refresh the lists and call the
 * selection handlers again so _model matches what is shown. Choosing a role reloads both user
 * lists for that role's id. DataBinding dereferences _model, which is only assigned in InitModel,
 * so InitModel must have run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ninject.Parameters;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Business.Interfaces;
using GalviDex.Models;

namespace GalviDex.Platform
{
    /// <summary>
    /// Lists roles, the users assigned to the selected role and the available users. The item the
    /// user has picked in each list is held in _model, and the actions below read it from there.
    /// </summary>
    public class frmRoles : WTTechForm
    {
        /// <summary>
        /// Supplies the model, the role list and the user-to-role assignments, and performs role
        /// and assignment changes.
        /// </summary>
        protected readonly IRoleService _roleService;
        /// <summary>
        /// Supplies the available users for a role id and deletes users.
        /// </summary>
        protected readonly IUserService _userService;
        /// <summary>
        /// Null until InitModel assigns it; every handler below dereferences it.
        /// </summary>
        private RolesModel _model;

        /// <summary>
        /// Only the controls are built here; the data comes later through InitModel.
        /// </summary>
        public frmRoles(IRoleService roleService, IUserService userService)
        {
            _roleService = roleService;
            _userService = userService;

            Initialize();
        }

        private void Initialize()
        {
            InitializeComponent();
        }

        protected override void InitModel()
        {
            // The Roles, Users and UsersToRole collections of this model become the list data
            // sources, and later code clears and refills those same instances instead of replacing
            // them, so the lists stay bound to them.
            _model = _roleService.GetModel<RolesModel>();

            base.InitModel();
        }

        protected override void DataBinding()
        {
            // The assigned-users list shows the UsersToRole collection; its items are
            // UserToRoleItemModel, as the casts in the selection handlers expect.
            lstUsersToRole.DataSource = _model.UsersToRole;
            // DisplayMember and ValueMember are property names on the item models, given as
            // strings, so renaming those properties breaks the lists.
            lstUsersToRole.DisplayMember = "NameWithSign";
            lstUsersToRole.ValueMember = "AppUserId";

            lstUsers.DataSource = _model.Users;
            lstUsers.DisplayMember = "NameWithSign";
            lstUsers.ValueMember = "AppUserId";

            lstRoles.DataSource = _model.Roles;
            lstRoles.DisplayMember = "UserRole";
            lstRoles.ValueMember = "UserRoleId";

            // These strings name the _model properties that hold each list's selection, so they
            // must match those properties.
            BindingFormats = new BindingFormat[] {
                new BindingFormat("SelectedUsersToRole", lstUsersToRole),
                new BindingFormat("SelectedUserItem", lstUsers),
                new BindingFormat("SelectedRole", lstRoles)
            };
            // The bound selections are not relied on alone: the list handlers below still copy
            // SelectedItem into _model by hand.
            WTForms.BindControls(_model, BindingFormats);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Only an OK result reloads anything; a cancelled dialog leaves the role list as it
            // was.
            if (LanriNorApp.GetInstance<frmRolesAdd>().ShowDialog() == DialogResult.OK)
            {
                // The role list is reloaded from the service rather than having the new role
                // appended, so it shows exactly what the service now returns.
                _model.Roles.Clear();
                foreach (RoleItemModel roleItem in _roleService.GetRoles())
                {
                    _model.Roles.Add(roleItem);
                }
                lstRoles.Refresh();

                // The rights dialog is opened only after a role was actually added.
                frmRoleRights frm = LanriNorApp.GetInstance<frmRoleRights>();
                // This makes the rights dialog open on the role that was just created.
                frm.showLastAddRoleRights = true;               // show last added role
                frm.ShowDialog();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The "Admins" role can never be deleted. Case is ignored, so "ADMINS" is refused too.
            if (_model.SelectedRole != null && _model.SelectedRole.UserRole.Equals("Admins", StringComparison.InvariantCultureIgnoreCase))
            {
                // The "<1>" placeholder in the localized message is replaced with the role name.
                WTForms.ShowMessageBox(WTLang.GetMsg(MsgNames.WTT_ExMustNotDeleteDefaultRole).Replace("<1>", _model.SelectedRole.UserRole));
                return;
            }

            // With no role selected nothing happens; the second argument is the default text used
            // by GetMsg for the confirmation.
            if (_model.SelectedRole != null && ShowYesNoMessageBox(WTLang.GetMsg(MsgNames.WTT_QReallyDeleteRole, "Do you really want to delete the role \"<1>\" including all rights for this role?").Replace("<1>", _model.SelectedRole.UserRole)) == DialogResult.Yes)
            {
                // The whole model is passed, not just SelectedRole, so the service reads what it
                // needs from _model.
                _roleService.DeleteRole(_model);
                _model.Roles.Clear();
                foreach (RoleItemModel roleItem in _roleService.GetRoles())
                {
                    _model.Roles.Add(roleItem);
                }
                lstRoles.Refresh();
                // Calling the handler directly makes SelectedRole and both user lists follow
                // whatever lstRoles now selects, instead of the deleted role.
                lstRoles_SelectedIndexChanged(lstRoles, null);
            }
        }

        /// <summary>
        /// Runs for both the add arrow button and a double-click in the available-users list. Only
        /// SelectedUserItem is checked, and SelectedRole is then dereferenced, so a role is
        /// expected to be selected.
        /// </summary>
        private void AddUserToRole(object sender, EventArgs e)
        {
            if (_model.SelectedUserItem != null)
            {
                // Both lists are reloaded because the available users depend on the selected
                // role's id, as does the assigned list.
                _roleService.AddUserToRole(_model.SelectedRole, _model.SelectedUserItem);
                _model.UsersToRole.Clear();
                // The assignment list is fetched after AddUserToRole so it already contains the
                // added user.
                foreach (UserToRoleItemModel userToRoleItem in _roleService.GetUserToRole(_model.SelectedRole.UserRoleId))
                {
                    _model.UsersToRole.Add(userToRoleItem);
                }
                _model.Users.Clear();
                foreach (UserItemModel userItem in _userService.GetUsers(_model.SelectedRole.UserRoleId))
                {
                    _model.Users.Add(userItem);
                }
                lstUsersToRole.Refresh();
                lstUsers.Refresh();

                // Selection is not carried by binding, so the handlers are called to copy the
                // lists' current items into _model.
                lstUsers_SelectedIndexChanged(lstUsers, null);
                lstUsersToRole_SelectedValueChanged(lstUsersToRole, null);
            }
        }

        /// <summary>
        /// Runs for both the remove arrow button and a double-click in the assigned-users list, and
        /// expects a selected role as well as a selected assignment.
        /// </summary>
        private void RemoveUserFromRole(object sender, EventArgs e)
        {
            if (_model.SelectedUsersToRole != null)
            {
                // If the service refuses the removal, nothing is reloaded and both lists keep
                // their old contents.
                if (!_roleService.DeleteUserToRole(_model))
                {
                    return;
                }
                // After a successful removal the user goes back into the available list, so both
                // collections are rebuilt for the same role id.
                _model.Users.Clear();
                foreach (UserItemModel userItem in _userService.GetUsers(_model.SelectedRole.UserRoleId))
                {
                    _model.Users.Add(userItem);
                }
                _model.UsersToRole.Clear();
                foreach (UserToRoleItemModel userToRoleItem in _roleService.GetUserToRole(_model.SelectedRole.UserRoleId))
                {
                    _model.UsersToRole.Add(userToRoleItem);
                }
                lstUsersToRole.Refresh();
                lstUsers.Refresh();

                // Called directly with null EventArgs; the handlers only use sender, so this is
                // enough to resync _model.
                lstUsers_SelectedIndexChanged(lstUsers, null);
                lstUsersToRole_SelectedValueChanged(lstUsersToRole, null);
            }
        }


        private void btnClose_Click(object sender, EventArgs e) => Close();

        /// <summary>
        /// Also invoked directly from btnDelete_Click with null EventArgs; only sender is read.
        /// </summary>
        private void lstRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs before the selection is read, so the Delete button reflects the list even when
            // no role is selected.
            SetEnabled();

            // With keepSelectedIndex false, a role change selects the first entry of each user
            // list, or null when a list is empty.
            _model.SelectedRole = (RoleItemModel)((ListBox)sender).SelectedItem;
            // When no role is selected the user lists keep whatever they showed before.
            if (_model.SelectedRole != null)
                ReloadLists(_model.SelectedRole.UserRoleId, false);
        }

        /// <summary>
        /// Delete is enabled only while a role is selected.
        /// </summary>
        private void SetEnabled() => btnDelete.Enabled = lstRoles.SelectedIndex > -1;

        /// <summary>
        /// With keepSelectedIndex true, the old row positions are restored, not the same users. For
        /// example, if row 2 was selected and another user now sits there, that user is selected.
        /// </summary>
        private void ReloadLists(int userRoleId, bool keepSelectedIndex = true)
        {
            // The indices are read before the lists are cleared, because clearing resets the
            // selection.
            int idxLstUsers = lstUsers.SelectedIndex;
            // Example: if row 2 of lstUsersToRole was selected, 2 is kept here and reapplied after
            // refilling.
            int idxLstUsersToRole = lstUsersToRole.SelectedIndex;

            _model.UsersToRole.Clear();
            foreach (UserToRoleItemModel userToRoleItem in _roleService.GetUserToRole(userRoleId))
            {
                _model.UsersToRole.Add(userToRoleItem);
            }

            _model.Users.Clear();
            foreach (UserItemModel userItem in _userService.GetUsers(userRoleId))
            {
                _model.Users.Add(userItem);
            }

            lstUsers.Refresh();
            lstUsersToRole.Refresh();

            if (keepSelectedIndex)
            {
                // Setting SelectedIndex raises the list's change events when the index changes,
                // and their handlers copy the new item into _model; -1 leaves nothing selected.
                lstUsers.SelectedIndex = idxLstUsers;
                lstUsersToRole.SelectedIndex = idxLstUsersToRole;
            }
            else
            {
                // Here _model is set directly instead of the list box. Example: a role with 3
                // available users and none assigned gives SelectedUserItem = Users[0] and
                // SelectedUsersToRole = null.
                if (_model.Users.Count > 0)
                    _model.SelectedUserItem = _model.Users[0];
                else
                    _model.SelectedUserItem = null;

                if (_model.UsersToRole.Count > 0)
                    _model.SelectedUsersToRole = _model.UsersToRole[0];
                else
                    _model.SelectedUsersToRole = null;
            }
        }

        /// <summary>
        /// Without a selected user the button does nothing.
        /// </summary>
        private void btnUDelete_Click(object sender, EventArgs e)
        {
            if (_model.SelectedUserItem == null)
                return;

            // A user named "Admin", in any case, is never deleted.
            if (_model.SelectedUserItem.Name.Equals("Admin", StringComparison.InvariantCultureIgnoreCase))
            {
                ShowErrorMessageBox(
                    WTLang.GetMsg(MsgNames.WTT_ExMustNotDeleteUserAdmin)
                        .Replace("<1>", _model.SelectedUserItem.Name));
                return;
            }

            if (ShowYesNoMessageBox(
                WTLang.GetMsg(MsgNames.WTT_QReallyDeleteUser, "Do you really want to delete the user \"<1>\"?")
                .Replace("<1>", _model.SelectedUserItem.Name)) == DialogResult.Yes)
            {
                // Only the available-users list is reloaded afterwards; the assigned list is not
                // refreshed here.
                _userService.DeleteUser(_model.SelectedUserItem);
                _model.Users.Clear();
                foreach (UserItemModel userItem in _userService.GetUsers(_model.SelectedRole.UserRoleId))
                {
                    _model.Users.Add(userItem);
                }
                lstUsers.Refresh();

                // This pushes the new selection of the reloaded list into _model.
                lstUsers_SelectedIndexChanged(lstUsers, null);
            }
        }

        private void btnUNew_Click(object sender, EventArgs e)
        {
            // On OK the available list is rebuilt for the current role, so the new user appears if
            // the service returns it for that role id.
            if (LanriNorApp.GetInstance<frmAddUser>().ShowDialog() == DialogResult.OK)
            {
                _model.Users.Clear();
                foreach (UserItemModel userItem in _userService.GetUsers(_model.SelectedRole.UserRoleId))
                {
                    _model.Users.Add(userItem);
                }
                lstUsers.Refresh();

                lstUsers_SelectedIndexChanged(lstUsers, null);
            }
        }

        private void btnUChange_Click(object sender, EventArgs e)
        {
            // Passes the available-list selection; on OK, ReloadLists runs with keepSelectedIndex
            // true, keeping the row positions.
            if (ChangeUser<UserItemModel>(_model.SelectedUserItem))
            {
                ReloadLists(_model.SelectedRole.UserRoleId);
            }
        }

        private void btnRUChange_Click(object sender, EventArgs e)
        {
            // Same as btnUChange_Click, but for the user picked in the assigned list.
            if (ChangeUser<UserToRoleItemModel>(_model.SelectedUsersToRole))
            {
                ReloadLists(_model.SelectedRole.UserRoleId);
            }
        }

        /// <summary>
        /// Works for either list's item type and opens the change dialog for that item's AppUserId.
        /// It returns false without a dialog when nothing is selected, and true only when the
        /// dialog ends with OK.
        /// </summary>
        private bool ChangeUser<T>(T lbo)
        {
            // Stays -1 for an item of any other type.
            int appUserId = -1;
            if (lbo == null) return false;

            if (lbo is UserItemModel)
            {
                appUserId = (lbo as UserItemModel).AppUserId;
            }
            else if ( lbo is UserToRoleItemModel)
            {
                appUserId = (lbo as UserToRoleItemModel).AppUserId;
            }

            // Ninject matches this argument by parameter name, so "appUserId" must stay equal to
            // the ChangeUser constructor parameter. Any other item type passes -1.
            var @params = new ConstructorArgument("appUserId", appUserId);

            // The dialog is created per call through LanriNorApp with the id injected, and only
            // DialogResult.OK counts as a change.
            return LanriNorApp.GetInstance<Controls.ChangeUser>(@params).ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Hooked to SelectedValueChanged, unlike lstUsers, which uses SelectedIndexChanged; a null
        /// SelectedItem stores null.
        /// </summary>
        private void lstUsersToRole_SelectedValueChanged(object sender, EventArgs e)
        {
            // not working with binding
            _model.SelectedUsersToRole = (UserToRoleItemModel)((ListBox)sender).SelectedItem;
        }

        /// <summary>
        /// Also called directly after reloads with null EventArgs to resync SelectedUserItem.
        /// </summary>
        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // not working with binding
            _model.SelectedUserItem = (UserItemModel)((ListBox)sender).SelectedItem;
        }


        #region " WinForm Designer Create"

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Label lblAvailRoles;
        private WTListBox lstRoles;
        private WTButton btnNew;
        private WTButton btnDelete;
        private WTButton btnClose;
        private WTButton btnAdd;
        private WTButton btnRemove;
        private WTListBox lstUsersToRole;
        private WTListBox lstUsers;
        private WTButton btnUDelete;
        private WTButton btnUNew;
        private Label lblAssignedUsers;
        private Label lblAvailUsers;
        private WTButton btnUChange;
        private Label cmtNameWithStar;
        private WTButton btnRUChange;


        /// <summary>
        /// Builds and places the controls. Besides layout it wires the events: btnAdd and a
        /// double-click in lstUsers both run AddUserToRole, btnRemove and a double-click in
        /// lstUsersToRole both run RemoveUserFromRole. Equal minimum and maximum sizes fix the form
        /// size at 689 by 354.
        /// </summary>
        private void InitializeComponent()
        {
            btnRUChange = new WTButton();
            cmtNameWithStar = new Label();
            btnUChange = new WTButton();
            lblAvailUsers = new Label();
            lblAssignedUsers = new Label();
            btnUDelete = new WTButton();
            btnUNew = new WTButton();
            lstUsers = new WTListBox();
            lstUsersToRole = new WTListBox();
            btnRemove = new WTButton();
            btnAdd = new WTButton();
            btnClose = new WTButton();
            btnDelete = new WTButton();
            btnNew = new WTButton();
            lblAvailRoles = new Label();
            lstRoles = new WTListBox();
            WTViewContainer.SuspendLayout();
            SuspendLayout();
            // 
            // WTViewContainer
            // 
            WTViewContainer.Controls.Add(btnRUChange);
            WTViewContainer.Controls.Add(cmtNameWithStar);
            WTViewContainer.Controls.Add(btnUChange);
            WTViewContainer.Controls.Add(lblAvailUsers);
            WTViewContainer.Controls.Add(lblAssignedUsers);
            WTViewContainer.Controls.Add(btnUDelete);
            WTViewContainer.Controls.Add(btnUNew);
            WTViewContainer.Controls.Add(lstUsers);
            WTViewContainer.Controls.Add(lstUsersToRole);
            WTViewContainer.Controls.Add(btnRemove);
            WTViewContainer.Controls.Add(btnAdd);
            WTViewContainer.Controls.Add(btnClose);
            WTViewContainer.Controls.Add(btnDelete);
            WTViewContainer.Controls.Add(btnNew);
            WTViewContainer.Controls.Add(lblAvailRoles);
            WTViewContainer.Controls.Add(lstRoles);
            WTViewContainer.Location = new Point(1, 25);
            WTViewContainer.Size = new Size(687, 328);
            // 
            // btnRUChange
            // 
            btnRUChange.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnRUChange.Font = null;
            btnRUChange.ForeColor = Color.FromArgb(66, 66, 66);
            btnRUChange.Location = new Point(347, 243);
            btnRUChange.Margin = new Padding(0);
            btnRUChange.Name = "btnRUChange";
            btnRUChange.Size = new Size(75, 23);
            btnRUChange.TabIndex = 7;
            btnRUChange.Tag = "/T";
            btnRUChange.Text = "Change...";
            btnRUChange.UseVisualStyleBackColor = true;
            btnRUChange.Click += btnRUChange_Click;
            // 
            // cmtNameWithStar
            // 
            cmtNameWithStar.AutoSize = true;
            cmtNameWithStar.Location = new Point(458, 266);
            cmtNameWithStar.Name = "cmtNameWithStar";
            cmtNameWithStar.Size = new Size(149, 26);
            cmtNameWithStar.TabIndex = 14;
            cmtNameWithStar.Tag = "/T";
            cmtNameWithStar.Text = "* = No password assigned\r\n! = Login only allowed with AD";
            // 
            // btnUChange
            // 
            btnUChange.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnUChange.Font = null;
            btnUChange.ForeColor = Color.FromArgb(66, 66, 66);
            btnUChange.Location = new Point(529, 243);
            btnUChange.Margin = new Padding(0);
            btnUChange.Name = "btnUChange";
            btnUChange.Size = new Size(75, 23);
            btnUChange.TabIndex = 12;
            btnUChange.Tag = "/T";
            btnUChange.Text = "btnUChange";
            btnUChange.UseVisualStyleBackColor = true;
            btnUChange.Click += btnUChange_Click;
            // 
            // lblAvailUsers
            // 
            lblAvailUsers.AutoSize = true;
            lblAvailUsers.Location = new Point(452, 23);
            lblAvailUsers.Name = "lblAvailUsers";
            lblAvailUsers.Size = new Size(80, 13);
            lblAvailUsers.TabIndex = 8;
            lblAvailUsers.Tag = "/T";
            lblAvailUsers.Text = "Available Users";
            // 
            // lblAssignedUsers
            // 
            lblAssignedUsers.AutoSize = true;
            lblAssignedUsers.Location = new Point(195, 23);
            lblAssignedUsers.Name = "lblAssignedUsers";
            lblAssignedUsers.Size = new Size(80, 13);
            lblAssignedUsers.TabIndex = 4;
            lblAssignedUsers.Tag = "/T";
            lblAssignedUsers.Text = "Assigned Users";
            // 
            // btnUDelete
            // 
            btnUDelete.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnUDelete.Font = null;
            btnUDelete.ForeColor = Color.FromArgb(66, 66, 66);
            btnUDelete.Location = new Point(604, 243);
            btnUDelete.Margin = new Padding(0);
            btnUDelete.Name = "btnUDelete";
            btnUDelete.Size = new Size(75, 23);
            btnUDelete.TabIndex = 13;
            btnUDelete.Tag = "/T";
            btnUDelete.Text = "btnUDelete";
            btnUDelete.UseVisualStyleBackColor = true;
            btnUDelete.Click += btnUDelete_Click;
            // 
            // btnUNew
            // 
            btnUNew.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnUNew.Font = null;
            btnUNew.ForeColor = Color.FromArgb(66, 66, 66);
            btnUNew.Location = new Point(454, 243);
            btnUNew.Margin = new Padding(0);
            btnUNew.Name = "btnUNew";
            btnUNew.Size = new Size(75, 23);
            btnUNew.TabIndex = 11;
            btnUNew.Tag = "/T";
            btnUNew.Text = "btnUNew";
            btnUNew.UseVisualStyleBackColor = true;
            btnUNew.Click += btnUNew_Click;
            // 
            // lstUsers
            // 
            lstUsers.FormattingEnabled = true;
            lstUsers.IntegralHeight = false;
            lstUsers.Location = new Point(455, 39);
            lstUsers.Name = "lstUsers";
            lstUsers.Size = new Size(224, 201);
            lstUsers.TabIndex = 9;
            lstUsers.SelectedIndexChanged += lstUsers_SelectedIndexChanged;
            lstUsers.DoubleClick += AddUserToRole;
            // 
            // lstUsersToRole
            // 
            lstUsersToRole.FormattingEnabled = true;
            lstUsersToRole.IntegralHeight = false;
            lstUsersToRole.Location = new Point(198, 39);
            lstUsersToRole.Name = "lstUsersToRole";
            lstUsersToRole.Size = new Size(224, 201);
            lstUsersToRole.TabIndex = 5;
            lstUsersToRole.SelectedValueChanged += lstUsersToRole_SelectedValueChanged;
            lstUsersToRole.DoubleClick += RemoveUserFromRole;
            // 
            // btnRemove
            // 
            btnRemove.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnRemove.FlatAppearance.BorderSize = 0;
            btnRemove.Font = null;
            btnRemove.ForeColor = Color.FromArgb(66, 66, 66);
            btnRemove.Image = Properties.Resources.ArrowRight_32x32;
            btnRemove.Location = new Point(426, 127);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(25, 23);
            btnRemove.TabIndex = 6;
            btnRemove.Tag = "";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += RemoveUserFromRole;
            // 
            // btnAdd
            // 
            btnAdd.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnAdd.FlatAppearance.BorderSize = 0;
            btnAdd.Font = null;
            btnAdd.ForeColor = Color.FromArgb(66, 66, 66);
            btnAdd.Image = Properties.Resources.ArrowLeft_32x32;
            btnAdd.Location = new Point(426, 98);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(25, 23);
            btnAdd.TabIndex = 10;
            btnAdd.Tag = "";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += AddUserToRole;
            // 
            // btnClose
            // 
            btnClose.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnClose.Font = null;
            btnClose.ForeColor = Color.FromArgb(66, 66, 66);
            btnClose.Location = new Point(604, 294);
            btnClose.Margin = new Padding(0);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 15;
            btnClose.Tag = "/T";
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // btnDelete
            // 
            btnDelete.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnDelete.Font = null;
            btnDelete.ForeColor = Color.FromArgb(66, 66, 66);
            btnDelete.Location = new Point(117, 243);
            btnDelete.Margin = new Padding(0);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 3;
            btnDelete.Tag = "/T";
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnNew
            // 
            btnNew.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            btnNew.Font = null;
            btnNew.ForeColor = Color.FromArgb(66, 66, 66);
            btnNew.Location = new Point(6, 243);
            btnNew.Margin = new Padding(0);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(75, 23);
            btnNew.TabIndex = 2;
            btnNew.Tag = "/T";
            btnNew.Text = "New...";
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += btnNew_Click;
            // 
            // lblAvailRoles
            // 
            lblAvailRoles.AutoSize = true;
            lblAvailRoles.Location = new Point(3, 23);
            lblAvailRoles.Name = "lblAvailRoles";
            lblAvailRoles.Size = new Size(80, 13);
            lblAvailRoles.TabIndex = 0;
            lblAvailRoles.Tag = "/T";
            lblAvailRoles.Text = "Available Roles";
            // 
            // lstRoles
            // 
            lstRoles.FormattingEnabled = true;
            lstRoles.IntegralHeight = false;
            lstRoles.Location = new Point(6, 39);
            lstRoles.Name = "lstRoles";
            lstRoles.Size = new Size(186, 201);
            lstRoles.TabIndex = 1;
            lstRoles.SelectedIndexChanged += lstRoles_SelectedIndexChanged;
            // 
            // frmRoles
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(689, 354);
            MaximumSize = new Size(689, 354);
            MinimumSize = new Size(689, 354);
            Name = "frmRoles";
            Padding = new Padding(1);
            Tag = "/T";
            Text = "User Roles";
            WTViewContainer.ResumeLayout(false);
            WTViewContainer.PerformLayout();
            ResumeLayout(false);
        }

        #endregion


    }
}
