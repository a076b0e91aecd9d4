/*
 * Maps a user role row keyed by UserRoleId and looks a role up by its exact name.
 */
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("AppUserRoles", "ID", KeyName = "UserRoleId")]
    [ChildRelation("AppUserRoleLinks", "UserRoleId", DeleteChild = true)]
    [ChildRelation("AppRoleRightLinks", "UserRoleId", DeleteChild = true)]
    [ChildRelation("SiteUserRoleLinks", "UserRoleId", DeleteChild = true)]
    [ChildRelation("RoleActionAccounts", "UserRoleId", DeleteChild = true)]
    public class AppUserRole : WTEntity
    {
        /// <summary>
        /// UserRoleId is the entity Nr seen as an int, so both always hold the same key.
        /// </summary>
        [DBFieldInt(Autonumber = true)]
        public int UserRoleId { get { return NrAsInt; } set { NrAsInt = value; } }
        [DBFieldString]
        public string UserRole { get; set; }

        public AppUserRole() : base() { }
        public AppUserRole(WTDataProvider wtdp = null, int userRoleId = 0) : base(wtdp, userRoleId) { }

        /// <summary>The role of that name, or null.</summary>
        public static AppUserRole GetRoleByName(WTDataProvider wtdp, string name)
        {
            // No row gives null; when several roles share the name, the first returned row is
            // used.
            using (DataTable dt = wtdp.OpenDataTable("SELECT UserRoleId, UserRole FROM AppUserRoles WHERE UserRole = @UserRole", new[] { "@UserRole" }, new object[] { name }))
            {
                if (dt.Rows.Count == 0) return null;
                var role = new AppUserRole(wtdp);
                role.FillDataFromSource(dt.Rows[0]);
                return role;
            }
        }

        /// <summary>
        /// Adds the quoted role name after the base text, e.g. "AppUserRole: Nr=4, 'Admin'".
        /// </summary>
        public override string ToString() => $"{base.ToString()}, '{UserRole}'";
    }
}
