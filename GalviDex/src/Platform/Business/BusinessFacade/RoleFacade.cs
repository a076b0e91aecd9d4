/*
 * Builds and updates role-management view models: role lists, the users inside and outside a role,
 * and per-role rights mapped by name onto boolean properties of the rights model. The generic
 * GetModel and Refresh pick a concrete builder by exact type match and throw
 * NotImplementedException for any other type, subclasses included. Entities are loaded through the
 * shared data provider and converted to item models with AutoMapper. Changing a right on a role
 * that the current application user holds flushes that user's cached roles and rights.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using AutoMapper;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Platform.Business.BusinessService;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Business.BusinessFacade
{
    public class RoleFacade: BaseBusinessFacade, IRoleService
    {
        private readonly RoleService _roleService;

        public RoleFacade(RoleService roleService)
        {
            _roleService = roleService;
        }

        /// <inheritdoc />
        public T GetModel<T>(params object[] list) where T : BaseModel
        {
            // The params list is ignored for every model type here.
            if (typeof(T) == typeof(RolesAddModel))
            {
                return (T)GetRolesAddModel();
            }
            if (typeof(T) == typeof(RolesModel))
            {
                return (T)GetRolesModel();
            }
            if (typeof(T) == typeof(RoleRightModel))
            {
                return (T)GetRoleRightModel();
            }
            throw new NotImplementedException();
        }

        private BaseModel GetRolesAddModel()
        {
            return new RolesAddModel();
        }

        /// <summary>
        /// Selects the first role, then loads both the users already in it and the users not in it;
        /// each list preselects its first entry.
        /// </summary>
        private BaseModel GetRolesModel()
        {
            var model = new RolesModel();

            var roles = new AppRoles(WTDP);
            roles.Load();
            var roleItems = Mapper.Map<System.Collections.Generic.IList<RoleItemModel>>(roles);
            model.Roles = new ObservableCollection<RoleItemModel>(roleItems);
            if (model.Roles.Count > 0)
            {
                model.SelectedRole = model.Roles[0];
            }
            var users = new AppUserRoleUsers(WTDP);
            users.Load(model.SelectedRole.UserRoleId);
            var usersToRole = Mapper.Map<System.Collections.Generic.IList<UserToRoleItemModel>>(users);
            model.UsersToRole = new ObservableCollection<UserToRoleItemModel>(usersToRole);

            if (model.UsersToRole.Count > 0)
            {
                model.SelectedUsersToRole = model.UsersToRole[0];
            }

            // load users NOT in role.
            var u = new AppUserRoleNILUsers(WTDP);
            u.Load(model.SelectedRole.UserRoleId);
            model.Users = new ObservableCollection<UserItemModel>(Mapper.Map<System.Collections.Generic.IList<UserItemModel>>(u));
            
            if (model.Users.Count > 0)
            {
                model.SelectedUserItem = model.Users[0];
            }

            return model;
        }

        private BaseModel GetRoleRightModel()
        {
            var model = new RoleRightModel();

            var roles = new AppRoles(WTDP);
            roles.Load();
            var roleItems = Mapper.Map<System.Collections.Generic.IList<RoleItemModel>>(roles);
            model.Roles = new ObservableCollection<RoleItemModel>(roleItems);
            if (model.Roles.Count > 0)
            {
                model.SelectedRole = model.Roles[0];
            }
            
            return model;
        }

        /// <inheritdoc />
        public T Refresh<T>(T model) where T : BaseModel
        {
            if (typeof(T) == typeof(RoleRightModel))
            {
                // The cast goes through object because C# will not cast a type parameter straight
                // to a class type.
                return (T)Refresh((RoleRightModel)(object)model);
            }
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public BaseModel Refresh(RoleRightModel model)
        {
            // Without a selected role the model is returned unchanged.
            if (model.SelectedRole != null)
            {
                // The Admins role, matched case-insensitively, always gets Administration set to
                // true and its checkbox disabled; other roles keep their current Administration
                // value. Example: a role named "admins" gives IsAdministrationEnabled false and
                // Administration true.
                model.IsAdministrationEnabled = ! model.SelectedRole.UserRole.Equals("Admins", StringComparison.InvariantCultureIgnoreCase);
                model.Administration = model.Administration || !model.IsAdministrationEnabled;

                var appRights = new AppUserRights(WTDP, model.SelectedRole.UserRoleId);
                appRights.Load();

                // Rights are cleared before the loop so that only the rights stored for this role
                // end up true.
                model.ResetRights();

                var modelType = model.GetType();
                foreach (AppUserRight appRight in appRights)
                {
                    // A right whose name matches no property on the model is skipped by the
                    // null-conditional call.
                    modelType.GetProperty(appRight.Name)
                        ?.SetValue(model, true, null);
                }
            }

            return model;
        }

        /// <inheritdoc />
        public void AddRole(RolesAddModel model)
        {
            var c = new AppUserRole(WTDP, 0) {UserRole = model.Name};
            c.DBInsert();
        }

        /// <inheritdoc />
        public bool ExistRole(string name)
        {
            AppUserRole role = AppUserRole.GetRoleByName(WTDP, name);
            return role != null;
        }

        /// <inheritdoc />
        public bool DeleteUserToRole(RolesModel model)
        {
            // Returns false, and removes nothing, when asked to take the Admin user out of the
            // Admins role, with both names compared case-insensitively; any other user is removed
            // and true is returned.
            if (model.SelectedRole.UserRole.Equals("Admins", StringComparison.InvariantCultureIgnoreCase) && model.SelectedUsersToRole.Name.Equals("Admin", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            var roleusers = new AppUserRoleUsers(WTDP, model.SelectedRole.UserRoleId);
            var user = new AppUser(WTDP, model.SelectedUsersToRole.AppUserId);
            roleusers.DBRemove(user);
            return true;
        }
        /// <inheritdoc />
        public ObservableCollection<UserToRoleItemModel> GetUserToRole(int userRoleId)
        {
            var roleusers = new AppUserRoleUsers(WTDP);
            roleusers.Load(userRoleId);

            return new ObservableCollection<UserToRoleItemModel>(Mapper.Map<System.Collections.Generic.IList<UserToRoleItemModel>>(roleusers));
        }

        /// <inheritdoc />
        public ObservableCollection<RoleItemModel> GetRoles()
        {
            var roles = new AppRoles(WTDP);
            // Uses LoadData and maps its result, rather than calling Load and mapping the
            // collection.
            var roleItems = Mapper.Map<System.Collections.Generic.IList<RoleItemModel>>(roles.LoadData());
            return new ObservableCollection<RoleItemModel>(roleItems);
        }

        /// <inheritdoc />
        public void DeleteRole(RolesModel _model)
        {
            // The role id goes through Convert.ToInt32 before the entity is built and deleted.
            var entity = new AppUserRole(WTDP, Convert.ToInt32(_model.SelectedRole.UserRoleId));
            entity.DBDelete();
        }

        /// <inheritdoc />
        public void AddUserToRole(RoleItemModel role, UserItemModel user)
        {
            // Links the user to the role by their ids through the role's user collection.
            var roleUsers = new AppUserRoleUsers(WTDP, role.UserRoleId);
            var appUser = new AppUser(WTDP, user.AppUserId);
            roleUsers.DBAdd(appUser);
        }

        /// <inheritdoc />
        public void AddRemoveRoleRight(string propertyName, RoleRightModel model)
        {
            var appRight = AppUserRight.GetRightByName(WTDP, propertyName);

            // Reads the model's boolean property named propertyName; if no such property exists,
            // the value counts as false and the right is removed.
            var value = (bool)(model.GetType().GetProperty(propertyName)?.GetValue(model, null) ?? false);

            var appUserRights = new AppUserRights(WTDP, model.SelectedRole.UserRoleId);
            if (value)
            {
                // The add is skipped when the role already has the right, so repeated checks never
                // add it twice.
                if (!appUserRights.Exist(appRight))
                {
                    appUserRights.DBAdd(appRight);
                }
            }
            else
            {
                var right = new AppUserRight(WTDP, appRight.AppRightId);
                appUserRights.DBRemove(right);
            }
            
            // When the edited role is one of the current application user's roles, that user's
            // cached roles and rights are flushed.
            if(WTTechApplication.appUser.AppUserRoles.Any(role => role.UserRoleId == model.SelectedRole.UserRoleId)) {
                WTTechApplication.appUser.FlushRolesAndRights();
            }
        }
    }
}
