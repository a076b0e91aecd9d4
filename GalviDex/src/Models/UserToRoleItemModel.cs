/*
 * One user's link to a role. It repeats UserItemModel's Name, NameWithSign and AppUserId and adds
 * UserToRoleId; the two classes share only BaseModel, so a change to one is not reflected in the
 * other.
 */
namespace GalviDex.Models {
    public class UserToRoleItemModel:BaseModel {
        private string _nameWithSign;
        private int _appUserId;
        private int _userToRoleId;
        private string _name;

        public string NameWithSign {
            get => _nameWithSign;
            set => SetField(ref _nameWithSign, value);
        }

        public int AppUserId {
            get => _appUserId;
            set => SetField(ref _appUserId, value);
        }

        public int UserToRoleId {
            get => _userToRoleId;
            set => SetField(ref _userToRoleId, value);
        }

        public string Name {
            get => _name;
            set => SetField(ref _name, value);
        }
    }
}
