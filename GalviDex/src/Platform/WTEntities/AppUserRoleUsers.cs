/*
 * Holds the users linked to one role, whose id is ParentId. They are loaded by joining AppUsers
 * with AppUserRoleLinks and sorted by name. DBAdd and DBRemove keep the list and the link table in
 * step, pairing user.Nr with the role id.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class AppUserRoleUsers : ForeignEntitiesList<AppUser>
    {
        public AppUserRoleUsers(WTDataProvider wtdp) : this(wtdp, 0) { }
        public AppUserRoleUsers(WTDataProvider wtdp = null, int pId = 0) : base(wtdp, pId) { }

        protected override string GetQuery()
        {
            return "SELECT AppUsers.AppUserId, AppUsers.Name, AppUsers.PHash FROM AppUsers INNER JOIN AppUserRoleLinks ON AppUsers.AppUserId = AppUserRoleLinks.AppUserId WHERE AppUserRoleLinks.UserRoleId = " + ParentId + " ORDER BY [Name]";
        }
        /// <summary>
        /// Adds to the list first and then inserts the link row, and always returns 0. No check is
        /// made for an existing link of the same user.
        /// </summary>
        public override long DBAdd(AppUser user)
        {
            Add(user);
            WTDP.ExecuteNonQuery( "INSERT INTO AppUserRoleLinks (AppUserId, UserRoleId) VALUES (@AppUserId, @UserRoleId);",
                                    new[] { "@AppUserId", "@UserRoleId" }, new object[] { user.Nr, ParentId } );
            return 0;
        }
        /// <summary>
        /// The link is deleted before the list item, so a failed delete leaves the list unchanged.
        /// </summary>
        public override void DBRemove(AppUser user)
        {
            WTDP.ExecuteNonQuery( "DELETE FROM AppUserRoleLinks WHERE AppUserId=@AppUserId AND UserRoleId=@UserRoleId;",
                                    new[] { "@AppUserId", "@UserRoleId" }, new object[] { user.Nr, ParentId } );
            Remove(user);
        }
    }
}
