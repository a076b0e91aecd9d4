/*
 * The counterpart of NoSiteRoles for the same site: it loads the roles that do have a
 * SiteUserRoleLinks row for SiteNr. Each change writes or deletes link rows first, then calls the
 * NoSiteRoles override, which only updates the in-memory list. Between the two classes, only this
 * one touches the link table.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class SiteRoles : NoSiteRoles
    {
        public SiteRoles(WTDataProvider wtdp = null, int siteNr = 0) : base(wtdp, siteNr) { ParentId = siteNr; }

        protected override string GetQuery()
        {
            return $"SELECT R.UserRoleId, R.UserRole FROM AppUserRoles AS R INNER JOIN SiteUserRoleLinks AS L ON R.UserRoleId = L.UserRoleId WHERE SiteNr={SiteNr};";
        }
        public override long DBAdd(AppUserRole role)
        {
            // Uses role.UserRoleId as the role key, where the user-role lists use role.Nr.
            WTDP.ExecuteNonQuery( "INSERT INTO SiteUserRoleLinks (UserRoleId, SiteNr) VALUES (@UserRoleId, @SiteNr);",
                                    new[] { "@UserRoleId", "@SiteNr" }, new object[] { role.UserRoleId, SiteNr } );
            // Returns 1 from the NoSiteRoles override once the insert has succeeded.
            return base.DBAdd(role);
        }
        public override void DBRemove(AppUserRole role)
        {
            WTDP.ExecuteNonQuery( "DELETE FROM SiteUserRoleLinks WHERE UserRoleId=@UserRoleId AND SiteNr=@SiteNr;",
                                    new[] { "@UserRoleId", "@SiteNr" }, new object[] { role.UserRoleId, SiteNr } );
            base.DBRemove(role);
        }
        public override void DBRemoveAll()
        {
            // Deletes every link of this site, for all roles, before clearing the list.
            WTDP.ExecuteNonQuery( "DELETE FROM SiteUserRoleLinks WHERE SiteNr=@SiteNr;", new[] { "@SiteNr" }, new object[] { SiteNr } );
            base.DBRemoveAll();
        }
    }
}
