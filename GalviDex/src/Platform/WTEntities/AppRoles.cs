/*
 * Lists every row of AppUserRoles ordered by role name, and adds a bulk insert that grants one
 * right to every role.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class AppRoles : ForeignEntitiesList<AppUserRole>
    {
        /// <summary>
        /// Passes 0 as the parent id, which the query below does not use.
        /// </summary>
        public AppRoles(WTDataProvider wtdp) : this(wtdp, 0) { }
        public AppRoles(WTDataProvider wtdp = null, int pId = 0) : base(wtdp, pId) { }

        protected override string GetQuery()
        {
            return $"SELECT UserRoleId, UserRole FROM AppUserRoles ORDER BY UserRole";
        }
        public void DBAddRightToAll(AppUserRight aur)
        {
            // The NOT IN subquery skips roles that already have this right, so running it twice
            // adds no duplicate links.
            string query = $"INSERT INTO AppRoleRightLinks (UserRoleId, AppRightId) SELECT UserRoleId, {aur.Nr} FROM AppUserRoles Where UserRoleId NOT IN (SELECT DISTINCT UserRoleId FROM AppRoleRightLinks WHERE AppRightId = {aur.Nr})";
            WTDP.ExecuteNonQuery(query);
        }
    }

}
