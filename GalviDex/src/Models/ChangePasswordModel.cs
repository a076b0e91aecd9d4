/*
 * Holds the old password, the new one and its repeat for a change-password form, plus a flag a
 * caller sets to enable the old-password box; ChangeUserModel builds on it by inheritance, and
 * every property raises a change through SetField.
 */
namespace GalviDex.Models
{
    public class ChangePasswordModel : BaseModel
    {
        private bool _isOldPasswordEnabled;
        private string _newPassword;
        private string _oldPassword;
        private string _passwordRepeat;

        public bool IsOldPasswordEnabled
        {
            get { return _isOldPasswordEnabled; }
            set { SetField(ref _isOldPasswordEnabled, value, nameof(IsOldPasswordEnabled)); }
        }

        public string NewPassword { get => _newPassword; set => SetField(ref _newPassword, value, nameof(NewPassword)); }
        public string OldPassword { get => _oldPassword; set => SetField(ref _oldPassword, value, nameof(OldPassword)); }
        public string PasswordRepeat { get => _passwordRepeat; set => SetField(ref _passwordRepeat, value, nameof(PasswordRepeat)); }



    }
}
