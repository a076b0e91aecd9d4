/*
 * Drives user and role administration through the IUserService and IRoleService the application
 * registers, then checks the stored rows with SQL on WTApplication.WTDP. The helpers fill the
 * models the way the forms do: AddUser builds an AddUserModel, AddRole adds a role and then looks
 * it up in the reloaded list, Assign picks a user from a role's candidates, and Tick refreshes a
 * RoleRightModel before switching one right by name. Tests that change Admin's password set it
 * back to empty, and other tests rely on that when they pass "" as the old password.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Platform;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared.Enums;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>Own password, users, roles and their members, role rights.</summary>
    [Collection("App")]
    public class UsersTests
    {
        /// <summary>
        /// Each property resolves its object on every access instead of keeping it in a field.
        /// </summary>
        private static WTDataProvider DB => WTApplication.WTDP;
        private static IUserService Users => LanriNorApp.GetInstance<IUserService>();
        private static IRoleService Roles => LanriNorApp.GetInstance<IRoleService>();

        /// <summary>
        /// Convert.ToInt32 accepts whichever integer type the provider returns for COUNT(*).
        /// </summary>
        private static int Count(string sql) => Convert.ToInt32(DB.ExecuteScalar(sql));
        private static string Hash(string name) => (string)DB.ExecuteScalar($"SELECT PHash FROM AppUsers WHERE Name = '{name}'");
        /// <summary>
        /// Builds the expected PHash with CreatePasswordHash on a fresh AppUser; since results are
        /// compared across different users, the hash must depend only on the password.
        /// </summary>
        private static string Md5(string pw) => new AppUser().CreatePasswordHash(pw);

        /// <summary>As frmAddUser: no password means "no login".</summary>
        private static int AddUser(string name, string pw = null)
        {
            var m = Users.GetModel<AddUserModel>();
            m.Name = name;
            // A null password marks the user as "no login"; the password fields are then left
            // null.
            m.IsNoLogin = pw == null;
            m.NewPassword = m.PasswordRepeat = pw;
            Assert.Null(Users.AddUser(m));
            return AppUser.GetUserByName(DB, name).AppUserId;
        }

        /// <summary>As frmRolesAdd, then frmRoles reloading its roles.</summary>
        private static RoleItemModel AddRole(string name)
        {
            var m = new RolesAddModel { Name = name };
            // Fails early if a role of that name already exists, which would make the Single
            // lookup below ambiguous.
            Assert.False(Roles.ExistRole(m.Name));
            Roles.AddRole(m);
            // Matches on m.Name, not name, because the stored role name is the model's form of it:
            // "Member Role" is found as "member_role".
            return Roles.GetRoles().Single(r => r.UserRole == m.Name);
        }

        private static void Assign(RoleItemModel role, int userId) => Roles.AddUserToRole(role, Users.GetUsers(role.UserRoleId).Single(u => u.AppUserId == userId));

        private static void Tick(RoleItemModel role, string right, bool on)
        {
            var m = Roles.GetModel<RoleRightModel>();
            m.SelectedRole = role;
            // Refresh loads the role's current ticks; without it the other rights in the model
            // would not reflect what is stored.
            m = Roles.Refresh(m);
            // The right name must be a bool property of RoleRightModel, otherwise GetProperty
            // returns null and this line throws.
            typeof(RoleRightModel).GetProperty(right).SetValue(m, on, null);
            // Stores or removes the link for that one right according to the value just set.
            Roles.AddRemoveRoleRight(right, m);
        }

        [Fact]
        public void OwnPasswordIsStoredAsItsHash()
        {
            var m = Users.GetModel<ChangePasswordModel>();
            // Changing one's own password asks for the old one.
            Assert.True(m.IsOldPasswordEnabled);
            // "" as the old password assumes Admin starts with an empty password.
            m.OldPassword = ""; m.NewPassword = m.PasswordRepeat = "secret";
            Assert.Equal(PWDIssue.None, Users.ChangePassword(m));
            Assert.Equal(Md5("secret"), Hash("Admin"));

            // Sets the password back to empty so other tests can keep using "" as Admin's old
            // password.
            m.OldPassword = "secret"; m.NewPassword = m.PasswordRepeat = "";
            Assert.Equal(PWDIssue.None, Users.ChangePassword(m));
            // Even an empty password is stored as a hash, not as an empty value.
            Assert.Equal(Md5(""), Hash("Admin"));
        }

        [Fact]
        public void UsersAreAddedChangedAndDeleted()
        {
            int id = AddUser("j2user", "pw1");
            AddUser("j2nologin");
            Assert.Equal(Md5("pw1"), Hash("j2user"));
            // A no-login user gets the fixed no-login hash instead of a password hash.
            Assert.Equal(new AppUser().CreateNoLoginHash(), Hash("j2nologin"));
            // In the candidate list for role 1 the no-login user is shown with a trailing " *".
            Assert.Contains(Users.GetUsers(1), u => u.NameWithSign == "j2nologin *");

            var cm = Users.GetModel<ChangeUserModel>(id);
            Assert.Equal("j2user", cm.AppUserName);
            cm.PasswordChangeRequested = true;
            // Refresh returns the model that then takes the new password, so cm is replaced before
            // NewPassword is set.
            cm = Users.Refresh(cm);
            cm.NewPassword = cm.PasswordRepeat = "pw2";
            Assert.Equal(PWDIssue.None, Users.ChangeUser(cm));
            Assert.Equal(Md5("pw2"), Hash("j2user"));

            Users.DeleteUser(Users.GetUsers(1).Single(u => u.Name == "j2user"));
            Assert.False(Users.UserExists("j2user"));
        }

        [Fact]
        public void RolesAreAddedAndUsersAssignedAndRemoved()
        {
            var role = AddRole("Member Role");
            Assert.Equal("member_role", role.UserRole);
            int id = AddUser("j3user", "pw");
            Assign(role, id);
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM AppUserRoleLinks WHERE AppUserId = {id} AND UserRoleId = {role.UserRoleId}"));
            // Once assigned, the user no longer appears among the role's candidates.
            Assert.DoesNotContain(Users.GetUsers(role.UserRoleId), u => u.AppUserId == id);

            var model = Roles.GetModel<RolesModel>();
            model.SelectedRole = role;
            model.SelectedUsersToRole = Roles.GetUserToRole(role.UserRoleId).Single();
            // Returns true when the link was removed.
            Assert.True(Roles.DeleteUserToRole(model));
            Assert.Equal(0, Count($"SELECT COUNT(*) FROM AppUserRoleLinks WHERE UserRoleId = {role.UserRoleId}"));
        }

        [Fact]
        public void RightTicksStayStoredForTheRole()
        {
            var role = AddRole("j4role");
            Tick(role, nameof(RoleRightModel.Tools_W), true);
            Tick(role, nameof(RoleRightModel.Materials), true);
            // Unticking deletes the link again, so only Tools_W remains, which gives the count of
            // 1 below.
            Tick(role, nameof(RoleRightModel.Materials), false);

            var again = Roles.GetModel<RoleRightModel>();
            again.SelectedRole = role;
            again = Roles.Refresh(again);
            Assert.True(again.Tools_W);
            Assert.False(again.Materials);
            Assert.True(again.IsAdministrationEnabled);
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM AppRoleRightLinks WHERE UserRoleId = {role.UserRoleId}"));
        }

        [Fact]
        public void WrongOldPasswordOrMismatchIsReportedAndNothingStored()
        {
            var m = Users.GetModel<ChangePasswordModel>();
            m.OldPassword = "wrong"; m.NewPassword = m.PasswordRepeat = "x";
            // A wrong old password is reported as OldPwd.
            Assert.Equal(PWDIssue.OldPwd, Users.ChangePassword(m));
            m.OldPassword = ""; m.PasswordRepeat = "y";
            // With the right old password but a differing repeat, NewPwd is reported.
            Assert.Equal(PWDIssue.NewPwd, Users.ChangePassword(m));
            // Neither failed attempt changed the stored hash.
            Assert.Equal(Md5(""), Hash("Admin"));

            var add = Users.GetModel<AddUserModel>();
            add.Name = "mismatch"; add.NewPassword = "a"; add.PasswordRepeat = "b";
            Assert.True(Users.AddUser(add).PasswordsMismatch);
            Assert.False(Users.UserExists("mismatch"));
        }

        [Fact]
        public void ExistingUserAndRoleNamesAreFound()
        {
            Assert.True(Users.UserExists("Admin"));
            Assert.False(Users.UserExists("nobody"));
            // The name goes through RolesAddModel as AddRole does, and that form still matches the
            // existing Admins role.
            Assert.True(Roles.ExistRole(new RolesAddModel { Name = "Admins" }.Name));
            Assert.False(Roles.ExistRole("no_role"));
        }

        [Fact]
        public void AdminAndAdminsKeepWhatTheCodeProtects()
        {
            // User 1 (Admin) cannot be switched to no-login.
            Assert.False(Users.GetModel<ChangeUserModel>(1).IsNoLoginEnabled);

            var model = Roles.GetModel<RolesModel>();
            model.SelectedRole = Roles.GetRoles().Single(r => r.UserRole == "Admins");
            model.SelectedUsersToRole = Roles.GetUserToRole(model.SelectedRole.UserRoleId).Single(u => u.Name == "Admin");
            // Removing Admin from Admins is refused with false, and the link row stays.
            Assert.False(Roles.DeleteUserToRole(model));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM AppUserRoleLinks WHERE AppUserId = 1 AND UserRoleId = 1"));

            var rights = Roles.GetModel<RoleRightModel>();
            rights.SelectedRole = model.SelectedRole;
            rights = Roles.Refresh(rights);
            // Admins keeps the Administration right, and the box for it is locked.
            Assert.False(rights.IsAdministrationEnabled);
            Assert.True(rights.Administration);
        }

        [Fact]
        public void DeletesTakeTheirLinksAlong()
        {
            var role = AddRole("cascade");
            int gone = AddUser("cascade1", "pw"), kept = AddUser("cascade2", "pw");
            Assign(role, gone);
            Assign(role, kept);
            Tick(role, nameof(RoleRightModel.Masks), true);

            // A bare UserItemModel carrying only the id is enough for DeleteUser.
            Users.DeleteUser(new UserItemModel { AppUserId = gone });
            Assert.Equal(0, Count($"SELECT COUNT(*) FROM AppUserRoleLinks WHERE AppUserId = {gone}"));

            var rm = Roles.GetModel<RolesModel>();
            rm.SelectedRole = role;
            Roles.DeleteRole(rm);
            Assert.False(Roles.ExistRole("cascade"));
            Assert.Equal(0, Count($"SELECT COUNT(*) FROM AppUserRoleLinks WHERE UserRoleId = {role.UserRoleId}"));
            Assert.Equal(0, Count($"SELECT COUNT(*) FROM AppRoleRightLinks WHERE UserRoleId = {role.UserRoleId}"));
            Assert.True(Users.UserExists("cascade2"));
        }

        private static T Get<T>(object form, string field) =>
            (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>
        /// Handlers called this way receive a null sender and EventArgs.Empty.
        /// </summary>
        private static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

        /// <summary>The forms opened as the menu opens them show what their models hold (lists, labels, boxes).</summary>
        [Fact]
        public void FormsFollowTheirModels()
        {
            var menu = new frmAppUsers();
            menu.Show();
            // The roles button is placed inside the form's WTViewContainer rather than directly on
            // the form.
            Assert.True(Get<Button>(menu, "btnUserRoles").Parent == menu.WTViewContainer);
            menu.Close();

            var add = LanriNorApp.GetInstance<frmAddUser>();
            add.Show();
            Get<TextBox>(add, "txtName").Text = "formuser";
            Get<TextBox>(add, "txtNewPwd").Text = "a";
            Get<TextBox>(add, "txtRepeatPwd").Text = "b";
            // With differing passwords, OK shows the mismatch label and stores no user.
            Click(add, "btnOK_Click");
            Assert.True(Get<Label>(add, "lblPWDNoMatch").Visible);
            Assert.Equal(14, Get<Label>(add, "lblPWDNoMatch").Height); // 13 in the designer: Mono would draw no text
            Assert.False(Users.UserExists("formuser"));
            add.Close();
            var role = AddRole("formrole");

            var roles = LanriNorApp.GetInstance<frmRoles>();
            roles.Show();
            ListBox lstRoles = Get<ListBox>(roles, "lstRoles"), lstUsers = Get<ListBox>(roles, "lstUsers"), lstUsersToRole = Get<ListBox>(roles, "lstUsersToRole");
            // Selecting a role makes the form fill lstUsersToRole with members and lstUsers with
            // candidates.
            lstRoles.SelectedItem = lstRoles.Items.Cast<RoleItemModel>().Single(r => r.UserRoleId == role.UserRoleId);
            Assert.Empty(lstUsersToRole.Items);
            Assert.Contains(lstUsers.Items.Cast<UserItemModel>(), u => u.Name == "Admin");
            lstUsers.SelectedItem = lstUsers.Items.Cast<UserItemModel>().Single(u => u.Name == "Admin");
            // The handlers move the selected user into the role and out again, and the lists
            // follow.
            Click(roles, "AddUserToRole");
            Assert.Equal("Admin", lstUsersToRole.Items.Cast<UserToRoleItemModel>().Single().Name);
            Click(roles, "RemoveUserFromRole");
            Assert.Empty(lstUsersToRole.Items);
            roles.Close();

            Tick(role, nameof(RoleRightModel.Materials), true);
            var rights = LanriNorApp.GetInstance<frmRoleRights>();
            // With this flag set, the form opens with the most recently added role selected, here
            // "formrole".
            rights.showLastAddRoleRights = true;
            rights.Show();
            ListBox lstRights = Get<ListBox>(rights, "lstRoles");
            CheckBox materials = Get<CheckBox>(rights, "cbxMaterials"), administration = Get<CheckBox>(rights, "cbxAdministration");
            Assert.Equal("formrole", ((RoleItemModel)lstRights.SelectedItem).UserRole);
            Assert.True(materials.Checked);
            lstRights.SelectedIndex = lstRights.Items.Cast<RoleItemModel>().ToList().FindIndex(r => r.UserRole == "Admins");
            // The Admins role shows Administration ticked and locked.
            Assert.True(administration.Checked);
            Assert.False(administration.Enabled);
            lstRights.SelectedItem = lstRights.Items.Cast<RoleItemModel>().Single(r => r.UserRole == "formrole");
            // Switching back to "formrole" reloads the boxes from that role's rights.
            Assert.False(administration.Checked);
            materials.Checked = false;
            // Unticking a box stores the change at once; no button is pressed before the count
            // drops to 0.
            Assert.Equal(0, Count($"SELECT COUNT(*) FROM AppRoleRightLinks WHERE UserRoleId = {role.UserRoleId}"));
            rights.Close();
        }
    }
}
