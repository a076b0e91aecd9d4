/*
 * Holds the sites linked to one role through SiteUserRoleLinks, keeping the role id in its own
 * RoleID field rather than a parent id. Loading joins Sites to the link table for that role. Each
 * add or remove writes or deletes the link row alongside the change to the in-memory list.
 * DBRemoveAll drops every site link of the role but leaves the Sites rows.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{/// <summary>
/// sites accessible to user by specifed role
/// </summary>
    public class RoleSites : WTDataBoundList<Site>
    {
        /// <summary>
        /// Used by the query and by every link write. Only the constructor sets it here, but
        /// derived and same-assembly code can also reach it.
        /// </summary>
        protected internal int RoleID;

        public RoleSites(WTDataProvider wtdp = null, int roleId = 0) : base(wtdp)
        {
            RoleID = roleId;
        }

        protected override string GetQuery()
        {
            // Sites.* returns all site columns, filtered by UserRoleId from the link table.
            return "SELECT Sites.* FROM Sites INNER JOIN SiteUserRoleLinks AS L ON Sites.Nr = L.SiteNr WHERE UserRoleId=" + RoleID + ";";
        }
        public override long DBAdd(Site site)
        {
            // Adds to the list first and then inserts the link, and always returns 0.
            Add(site);
            WTDP.ExecuteNonQuery( "INSERT INTO SiteUserRoleLinks (UserRoleId, SiteNr) VALUES (@UserRoleId, @SiteNr);",
                                    new[] { "@UserRoleId", "@SiteNr" }, new object[] { RoleID, site.Nr } );
            return 0;
        }
        public override void DBRemove(Site site)
        {
            // Deletes the link first, so the site leaves the list only if the delete did not
            // throw.
            WTDP.ExecuteNonQuery( "DELETE FROM SiteUserRoleLinks WHERE UserRoleId=@UserRoleId AND SiteNr=@SiteNr;",
                                    new[] { "@UserRoleId", "@SiteNr" }, new object[] { RoleID, site.Nr } );
            Remove(site);
        }
        public override void DBRemoveAll()
        {
            Clear();
            WTDP.ExecuteNonQuery( "DELETE FROM SiteUserRoleLinks WHERE UserRoleId=@UserRoleId;", new[] { "@UserRoleId" }, new object[] { RoleID } );
        }
    }
}
