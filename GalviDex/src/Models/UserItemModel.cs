/*
 * One user as a list item: NameWithSign, plain Name and AppUserId, each set through SetField.
 */
namespace GalviDex.Models {
    public class UserItemModel:BaseModel {
        private string _nameWithSign;
        private int _appUserId;
        private string _name;

        public string NameWithSign {
            get => _nameWithSign;
            set => SetField(ref _nameWithSign, value);
        }

        public int AppUserId {
            get => _appUserId;
            set => SetField(ref _appUserId, value);
        }

        public string Name {
            get => _name;
            set => SetField(ref _name, value);
        }
    }
}
