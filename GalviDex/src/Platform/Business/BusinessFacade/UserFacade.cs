/*
 * Builds and applies user-account view models for changing the current user's password, editing an
 * account and adding users. Any account may be a no-login one, whose password hash equals the hash
 * from CreateNoLoginHash. Refresh recomputes which password fields are enabled from the model's
 * flags and the stored account, and the Get builders call it before returning. Password validity
 * is decided by the injected user service, which reports a PWDIssue; a password change is saved
 * only when it reports None.
 */
using System;
using System.Collections.ObjectModel;
using AutoMapper;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Platform.Business.BusinessService;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared.Enums;

namespace GalviDex.Platform.Business.BusinessFacade
{
    public class UserFacade : BaseBusinessFacade, IUserService
    {
        private readonly UserService _userService;

        public UserFacade(UserService userService)
        {
            _userService = userService;
        }

        /// <inheritdoc />
        public T GetModel<T>(params object[] list) where T : BaseModel
        {
            if (typeof(T) == typeof(ChangePasswordModel))
            {
                return (T)GetChangePasswordModel();
            }
            if (typeof(T) == typeof(ChangeUserModel))
            {
                // ChangeUserModel needs the account id as a boxed int in the first argument; any
                // other type fails the unboxing cast.
                return (T)GetChangeUserModel((int)list[0]);
            }
            if (typeof(T) == typeof(AddUserModel))
            {
                return (T) GetAddUserModel();
            }
            throw new NotImplementedException();
        }

        private BaseModel GetChangePasswordModel()
        {
            // Old password entry is disabled when the current user is in maintenance mode.
            return new ChangePasswordModel
            {
                IsOldPasswordEnabled = !WTTechApplication.appUser.Maintenance
            };
        }

        private BaseModel GetChangeUserModel(int appUserId)
        {
            var model = new ChangeUserModel();

            var user = new AppUser(WTDP, appUserId);
            user.FillData(true);
            model.Id = user.AppUserId;
            model.AppUserName = user.Name;
            model.IsOldPasswordEnabled = false;
            // The admin account, matched case-insensitively, is never shown as no-login and cannot
            // toggle that flag, whatever its hash.
            model.IsNoLogin = user.PHash == user.CreateNoLoginHash() && ! user.Name.Equals("admin", StringComparison.InvariantCultureIgnoreCase);
            model.IsNoLoginEnabled = !user.Name.Equals("admin", StringComparison.InvariantCultureIgnoreCase);
            
            return Refresh(model);
        }

        private BaseModel GetAddUserModel()
        {
            var model = new AddUserModel() { IsNoLogin = TempSettings.GetInstance().UserAddNoLogin };
            return Refresh(model);
        }

        /// <inheritdoc />
        public T Refresh<T>(T model) where T : BaseModel
        {
            if (typeof(T) == typeof(ChangeUserModel))
            {
                return (T)Refresh((ChangeUserModel)(object)model);
            }
            if (typeof(T) == typeof(AddUserModel))
            {
                return (T)Refresh((AddUserModel)(object)model);
            }
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public BaseModel Refresh(ChangeUserModel model)
        {
            var requestedUser = new AppUser(WTDP, model.Id);
            requestedUser.FillData(true);

            var requestingUser = WTTechApplication.appUser;

            // The old password is asked for only when all of these hold: users are editing their
            // own account, the account is neither marked nor stored as no-login, a change is
            // requested, and the requesting user is not in maintenance mode.
            model.IsOldPasswordEnabled = requestedUser.Name == requestingUser.Name && ! model.IsNoLogin && requestedUser.PHash != requestedUser.CreateNoLoginHash() && model.PasswordChangeRequested && !requestingUser.Maintenance;
            model.IsNewPasswordEnabled = model.PasswordChangeRequested;
            model.IsPasswordRepeatEnabled = model.PasswordChangeRequested;
            // Marking the account no-login drops any pending password change.
            if (model.IsNoLogin)
            {
                model.PasswordChangeRequested = false;
            }
            // A stored no-login hash disables password change even if IsNoLogin has been cleared
            // in the model.
            model.IsChangePasswordEnabled = !model.IsNoLogin && requestedUser.PHash != requestedUser.CreateNoLoginHash();

            return model;
        }

        /// <inheritdoc />
        public BaseModel Refresh(AddUserModel model)
        {
            // No-login users get no password, so both password fields are disabled.
            model.IsNewPasswordEnabled = model.IsRepeatPasswordEnabled = !model.IsNoLogin;

            return model;
        }

        /// <inheritdoc />
        public PWDIssue ChangePassword(ChangePasswordModel model)
        {
            AppUser user = WTTechApplication.appUser;
            var p = _userService.ChangePassword(user, model.OldPassword, model.NewPassword, model.PasswordRepeat, model.IsOldPasswordEnabled);
            // The current user is saved only when the service reports no issue.
            if (p == PWDIssue.None)
            {
                user.DBUpdate();
            }

            return p;
        }

        /// <inheritdoc />
        public PWDIssue ChangeUser(ChangeUserModel model)
        {
            var appUser = new AppUser(WTDP, model.Id);
            appUser.FillData(true);

            var result = PWDIssue.None;
            // For a login account, the service checks and applies the password only when a change
            // is requested. Any issue returns before saving; when no change is requested, the
            // account is still written.
            if (!model.IsNoLogin)
            {
                if (model.PasswordChangeRequested)
                {
                    result = _userService.ChangePassword(appUser, model.OldPassword, model.NewPassword, model.PasswordRepeat, model.IsOldPasswordEnabled);
                }

                if (result != PWDIssue.None)
                {
                    return result;
                }
            }
            else
            {
                // A no-login account gets the no-login hash, which replaces any password.
                appUser.PHash = appUser.CreateNoLoginHash();
            }

            appUser.DBUpdate();
            return result;
        }

        /// <inheritdoc />
        public AddUserModel AddUser(AddUserModel model)
        {
            // The repeat check is skipped for no-login users. On a mismatch, the same model is
            // returned with PasswordsMismatch set and nothing is written.
            if (!model.IsNoLogin && (model.NewPassword != model.PasswordRepeat))
            {
                model.PasswordsMismatch = true;
                return model;
            }

            var appUser = new AppUser
            {
                WTDP = WTDP,
                Name = model.Name
            };
            // The user is inserted with just the name; the hash is then set and stored by a second
            // write.
            appUser.DBInsert();

            if (model.IsNoLogin)
            {
                appUser.PHash = appUser.CreateNoLoginHash();
            }
            else
            {
                appUser.PHash = appUser.CreatePasswordHash(model.NewPassword);
            }

            appUser.DBUpdate();
            // Null tells the caller the user was added; a non-null return is the rejected model.
            return null;
        }

        /// <inheritdoc />
        public bool UserExists(string name)
        {
            AppUser user = AppUser.GetUserByName(WTDP, name);
            return user != null;
        }

        /// <inheritdoc />
        public ObservableCollection<UserItemModel> GetUsers(int userRoleId)
        {
            var appUserRoleNILUsers = new AppUserRoleNILUsers(WTDP);
            // Lists the users not in the given role, as candidates to add to it.
            var u = Mapper.Map<System.Collections.Generic.IList<UserItemModel>>(appUserRoleNILUsers.Load(userRoleId));
            
            return new ObservableCollection<UserItemModel>(u);
        }

        /// <inheritdoc />
        public void DeleteUser(UserItemModel user)
        {
            var entity = new AppUser(WTDP, user.AppUserId);
            entity.DBDelete();
        }
    }
}
