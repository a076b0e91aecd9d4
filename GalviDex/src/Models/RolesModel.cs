/*
 * Keeps the role, user and user-to-role lists, each with one selected item. The three selections
 * are independent, and nothing here reloads UsersToRole when SelectedRole changes.
 */
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Security.Policy;

namespace GalviDex.Models {
    public class RolesModel : BaseModel {
        private RoleItemModel _selectedRole;
        private UserItemModel _selectedUserItem;
        private UserToRoleItemModel _selectedUsersToRole;

        /// <summary>
        /// These three lists are auto-properties, so replacing a collection does not go through
        /// SetField; only the Selected* setters do.
        /// </summary>
        public ObservableCollection<RoleItemModel> Roles { get; set; }
        public ObservableCollection<UserItemModel> Users { get; set; }
        public ObservableCollection<UserToRoleItemModel> UsersToRole { get; set; }

        public RoleItemModel SelectedRole {
            get { return _selectedRole; }
            set { SetField(ref _selectedRole, value); }
        }

        public UserItemModel SelectedUserItem {
            get { return _selectedUserItem; }
            set { SetField(ref _selectedUserItem, value); }
        }

        public UserToRoleItemModel SelectedUsersToRole {
            get { return _selectedUsersToRole; }
            set { SetField(ref _selectedUsersToRole, value); }
        }
    }
}
