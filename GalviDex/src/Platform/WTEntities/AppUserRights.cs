/*
 * Holds the rights linked to one role, whose id is ParentId. Loading joins AppUserRoles,
 * AppRoleRightLinks and AppUserRights for that role. The add and remove methods change the
 * in-memory list and the AppRoleRightLinks rows together. Exist checks the link table directly
 * rather than the list.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class AppUserRights : ForeignEntitiesList<AppUserRight>
    {
        public AppUserRights(WTDataProvider wtdp = null, int roleId = 0) : base(wtdp, roleId) { }
        protected override string GetQuery()
        {
            return "SELECT AppUserRights.* FROM AppUserRoles INNER JOIN (AppUserRights INNER JOIN AppRoleRightLinks ON AppUserRights.AppRightId = AppRoleRightLinks.AppRightId) ON AppUserRoles.UserRoleId = AppRoleRightLinks.UserRoleId WHERE (AppUserRoles.UserRoleId=" + ParentId + ");";
        }
        /// <summary>
        /// Adds to the list before inserting the link, so if the insert throws, the list keeps the
        /// right. Always returns 0.
        /// </summary>
        public override long DBAdd(AppUserRight right)
        {
            Add(right);
            WTDP.ExecuteNonQuery( "INSERT INTO AppRoleRightLinks (UserRoleId, AppRightId) VALUES (@UserRoleId, @AppRightId);",
                                    new[] { "@UserRoleId", "@AppRightId" }, new object[] { ParentId, right.Nr } );
            return 0;
        }
        /// <summary>
        /// Deletes the link first, so the right leaves the list only if the delete did not throw.
        /// </summary>
        public override void DBRemove(AppUserRight right)
        {
            WTDP.ExecuteNonQuery( "DELETE FROM AppRoleRightLinks WHERE UserRoleId=@UserRoleId AND AppRightId=@AppRightId;",
                                    new[] { "@UserRoleId", "@AppRightId" }, new object[] { ParentId, right.Nr } );
            Remove(right);
        }
        /// <summary>
        /// Only the link rows are removed, and the rights themselves stay in AppUserRights.
        /// </summary>
        public override void DBRemoveAll()
        {
            Clear();
            WTDP.ExecuteNonQuery( "DELETE FROM AppRoleRightLinks WHERE UserRoleId=@UserRoleId;", new[] { "@UserRoleId" }, new object[] { ParentId } );
        }

        public bool Exist(AppUserRight right)
        {
            // Reads the database, so the result reflects links that are not in the loaded list.
            var dt = WTDP.OpenDataTable("SELECT AppRightId FROM AppRoleRightLinks WHERE UserRoleId=@UserRoleId AND AppRightId=@AppRightId;",
                                         new[] { "@UserRoleId", "@AppRightId" }, new object[] { ParentId, right.Nr });
            return dt.Rows.Count > 0;
        }
    }
}
