/*
 * Lists the roles that have no SiteUserRoleLinks row for one site, whose number is kept in
 * ParentId and read back through SiteNr. The LEFT JOIN against that site's links keeps only the
 * roles whose joined SiteNr is null. Its add and remove overrides change only the in-memory list,
 * and SiteRoles calls them after writing the link table.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{/// <summary>
/// all roles not in site
/// </summary>
    public class NoSiteRoles : ForeignEntitiesList<AppUserRole>
    {
        /// <summary>
        /// ParentId is set again after the base constructor, with the same site number.
        /// </summary>
        public NoSiteRoles(WTDataProvider wtdp = null, int siteNr = 0) : base(wtdp, siteNr) { ParentId = siteNr; }
        protected int SiteNr { get { return ParentId; } }

        protected override string GetQuery()
        {
            return "SELECT R.UserRoleId, R.UserRole " +
                   "FROM AppUserRoles AS R LEFT JOIN " +
                   $"(SELECT * FROM SiteUserRoleLinks WHERE SiteNr={SiteNr}) AS L " +
                   "ON R.UserRoleId=L.UserRoleId " +
                   "WHERE SiteNr IS NULL";
        }
        public override long DBAdd(AppUserRole role)
        {
            Add(role);
            // No database write happens here. SiteRoles also returns this 1, since it calls this
            // method after its insert.
            return 1;
        }
        public override void DBRemove(AppUserRole role)
        {
            Remove(role);
        }
        public override void DBRemoveAll()
        {
            Clear();
        }
    }
}
