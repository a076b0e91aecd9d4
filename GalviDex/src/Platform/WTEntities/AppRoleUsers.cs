/*
 * Lists user roles under a parent role id. DBRemoveAll empties both the in-memory list and every
 * AppUserRoleLinks row that has that id as UserRoleId.
 */
using System;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class AppRoleUsers : ForeignEntitiesList<AppUserRole>
    {
        /// <summary>
        /// Convert.ToInt32 throws OverflowException when the long role id is outside the int range.
        /// </summary>
        public AppRoleUsers(WTDataProvider wtdp = null, long roleId = 0) : base(wtdp, Convert.ToInt32(roleId)) { }

        public override void DBRemoveAll()
        {
            Clear();
            WTDP.ExecuteNonQuery( "DELETE FROM AppUserRoleLinks WHERE UserRoleId=@UserRoleId;", new[] { "@UserRoleId" }, new object[] { ParentId } );
        }
    }
}
