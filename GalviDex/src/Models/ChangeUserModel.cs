/*
 * Extends the change-password state with the fields for editing an existing user: the user's Id
 * and name, whether they may log in, whether a password change was asked for, and enable flags for
 * the new-password, repeat, change-password and no-login controls. The three password strings and
 * IsOldPasswordEnabled come from ChangePasswordModel, so a single instance carries both the user
 * edit and a password change.
 */
namespace GalviDex.Models
{
    public class ChangeUserModel : ChangePasswordModel
    {
        private string _appUserName;
        private bool _isNoLogin;
        private bool _passwordChangeRequested;
        private bool _isNewPasswordEnabled;
        private bool _isPasswordRepeatEnabled;
        private bool _isChangePasswordEnabled;
        private bool _isNoLoginEnabled;
        private int _id;

        public string AppUserName { get => _appUserName; set => SetField(ref _appUserName, value, nameof(AppUserName)); }
        public bool IsNoLogin { get => _isNoLogin; set => SetField(ref _isNoLogin, value, nameof(IsNoLogin)); }
        public bool PasswordChangeRequested { get => _passwordChangeRequested; set => SetField(ref _passwordChangeRequested, value, nameof(PasswordChangeRequested)); }
        public bool IsNewPasswordEnabled { get => _isNewPasswordEnabled; set => SetField(ref _isNewPasswordEnabled, value, nameof(IsNewPasswordEnabled)); }
        public bool IsPasswordRepeatEnabled { get => _isPasswordRepeatEnabled; set => SetField(ref _isPasswordRepeatEnabled, value, nameof(IsPasswordRepeatEnabled)); }
        public bool IsChangePasswordEnabled { get => _isChangePasswordEnabled; set => SetField(ref _isChangePasswordEnabled, value, nameof(IsChangePasswordEnabled)); }
        public bool IsNoLoginEnabled { get => _isNoLoginEnabled; set => SetField(ref _isNoLoginEnabled, value, nameof(IsNoLoginEnabled)); }
        public int Id { get => _id; set => SetField(ref _id, value, nameof(Id)); }
    }
}
