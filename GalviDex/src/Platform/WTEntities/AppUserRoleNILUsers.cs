/*
 * Lists every user with no AppUserRoleLinks row for the role id held in ParentId, ordered by name.
 * For the same role it is the complement of AppUserRoleUsers.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class AppUserRoleNILUsers : ForeignEntitiesList<AppUser>
    {
        public AppUserRoleNILUsers(WTDataProvider wtdp) : this(wtdp, 0) { }
        public AppUserRoleNILUsers(WTDataProvider wtdp = null, int pId = 0) : base(wtdp, pId) { }

        protected override string GetQuery()
        {
            return "SELECT AppUserId, Name, PHash FROM AppUsers WHERE AppUsers.AppUserId NOT IN " +
                       $"(SELECT AppUserRoleLinks.AppUserId FROM AppUserRoleLinks WHERE UserRoleId = {ParentId}) " +
                   "ORDER BY [Name]";
        }
    }
}
