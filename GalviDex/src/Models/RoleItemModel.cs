/*
 * Pairs a user role's name with its numeric id, both raising changes when set.
 */
namespace GalviDex.Models
{
    public class RoleItemModel : BaseModel
    {
        private string _userRole;
        private int _userRoleId;
        public string UserRole { get => _userRole; set => SetField(ref _userRole, value, nameof(UserRole)); }
        public int UserRoleId { get => _userRoleId; set => SetField(ref _userRoleId, value, nameof(UserRoleId)); }
    }
}
