/*
 * Reuses AppRoles but treats ParentId as a user id, loading only the roles linked to that user
 * through AppUserRoleLinks. The add and remove overrides write link rows with the user id and
 * role.Nr. ToString joins the loaded role names in alphabetical order. The inherited
 * DBAddRightToAll still targets every role, not only this user's.
 */
using System.Linq;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class AppUserRoles : AppRoles
    {
        /// <summary>
        /// The user id is handed to the base as its parent id.
        /// </summary>
        public AppUserRoles(WTDataProvider wtdp = null, int userId = 0) : base(wtdp, userId) { }

        protected override string GetQuery()
        {
            // AppUserRoles.* gives the role columns of the base query, and the join limits the
            // rows to this user.
            return "SELECT AppUserRoles.* FROM AppUsers INNER JOIN (AppUserRoles INNER JOIN AppUserRoleLinks ON AppUserRoles.UserRoleId = AppUserRoleLinks.UserRoleId) ON AppUsers.AppUserId = AppUserRoleLinks.AppUserId WHERE (AppUsers.AppUserId=" + ParentId + ")";
        }
        public override long DBAdd(AppUserRole role)
        {
            Add(role);
            WTDP.ExecuteNonQuery( "INSERT INTO AppUserRoleLinks (AppUserId, UserRoleId) VALUES (@AppUserId, @UserRoleId);",
                                    new[] { "@AppUserId", "@UserRoleId" }, new object[] { ParentId, role.Nr } );
            return 0;
        }
        public override void DBRemove(AppUserRole role)
        {
            WTDP.ExecuteNonQuery( "DELETE FROM AppUserRoleLinks WHERE AppUserId=@AppUserId AND UserRoleId=@UserRoleId;",
                                    new[] { "@AppUserId", "@UserRoleId" }, new object[] { ParentId, role.Nr } );
            Remove(role);
        }
        /// <summary>
        /// Removes every role link of this user, but leaves the roles and other users' links in
        /// place.
        /// </summary>
        public override void DBRemoveAll()
        {
            Clear();
            WTDP.ExecuteNonQuery( "DELETE FROM AppUserRoleLinks WHERE AppUserId=@AppUserId;", new[] { "@AppUserId" }, new object[] { ParentId } );
        }
        public override string ToString()
        {
            // For roles 'Sales' and 'Admin' this yields 'Admin, Sales'. The Count check is needed
            // because Aggregate without a seed throws on an empty sequence.
            if (Count > 0) return  this.OrderBy(x => x.UserRole).Select(role => role.UserRole).Aggregate((current, next) => current + ", " + next);
            else return "";
        }
    }
}
