/*
 * Holds the input of an add-user form: the new user's name, the password and its repeat, and flags
 * a caller sets to enable the password boxes, mark a user who may not log in, or show that the two
 * passwords differ. Every property raises a change through SetField, and only when its value
 * actually differs.
 */
namespace GalviDex.Models
{
    public class AddUserModel : BaseModel
    {
        private bool _isNewPasswordEnabled;
        private bool _isNoLogin;
        private bool _passwordsMismatch;
        private bool _isRepeatPasswordEnabled;
        private string _name;
        private string _newPassword;
        private string _passwordRepeat;

        public bool IsNewPasswordEnabled
        {
            get { return _isNewPasswordEnabled; }
            set { SetField(ref _isNewPasswordEnabled, value, nameof(IsNewPasswordEnabled)); }
        }

        public bool IsNoLogin
        {
            get { return _isNoLogin; }
            set { SetField(ref _isNoLogin, value, nameof(IsNoLogin)); }
        }

        public bool PasswordsMismatch
        {
            // Nothing here compares NewPassword with PasswordRepeat, so whatever checks them must
            // set this flag itself.
            get { return _passwordsMismatch; }
            set { SetField(ref _passwordsMismatch, value, nameof(PasswordsMismatch)); }
        }

        public bool IsRepeatPasswordEnabled
        {
            get { return _isRepeatPasswordEnabled; }
            set { SetField(ref _isRepeatPasswordEnabled, value, nameof(IsRepeatPasswordEnabled)); }
        }
        public string Name { get => _name; set => SetField(ref _name, value, nameof(Name)); }
        public string NewPassword { get => _newPassword; set => SetField(ref _newPassword, value, nameof(NewPassword)); }
        public string PasswordRepeat { get => _passwordRepeat; set => SetField(ref _passwordRepeat, value, nameof(PasswordRepeat)); }
    }

}
