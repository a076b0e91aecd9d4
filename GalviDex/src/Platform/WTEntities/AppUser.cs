/*
 * Maps an application user row and answers right checks. Roles and right names are loaded lazily
 * on first use and cached on the instance until FlushRolesAndRights clears both. Passwords are
 * kept as hashes in PHash, with a fixed marker value for users who may not log on.
 */
using System.Collections.Generic;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("AppUsers", "ID", KeyName = "AppUserId")]
    [ChildRelation("AppUserRoleLinks", "AppUserId", DeleteChild = true)]
    [ChildRelation("AppUserSettings", "AppUserId", DeleteChild = true)]
    [ChildRelation("AppUserSelections", "AppUserId", DeleteChild = true)]
    public class AppUser : WTEntity
    {
        /// <summary>
        /// Stored in PHash in place of a password hash; NameWithSign compares against it to mark
        /// the user.
        /// </summary>
        private const string NoLoginHash = "#NOLOGIN#";
        private AppUserRoles _appUserRoles;
        /// <summary>
        /// Null until GetRight first runs; after that it holds every right name of all the user's
        /// roles.
        /// </summary>
        private HashSet<string> _rights;

        [DBFieldInt(Autonumber = true)]
        public int AppUserId { get { return NrAsInt; } set { NrAsInt = value; } }
        [DBFieldString]
        public string Name { get; set; }
        [DBFieldString]
        public string PHash { get; set; }

        /// <summary>Set for a maintenance log-on: the password may be changed without the old one.</summary>
        public bool Maintenance { get; set; }

        public AppUser() : base() { }
        public AppUser(WTDataProvider wtdp = null, int appUserId = 0) : base(wtdp, appUserId) { }

        /// <summary>The name as lists show it; users who cannot log on are marked with "*".</summary>
        public string NameWithSign => PHash == CreateNoLoginHash() ? Name + " *" : Name;

        /// <summary>
        /// Loaded once from the role links of AppUserId and kept until FlushRolesAndRights; a later
        /// change of AppUserId does not reload it.
        /// </summary>
        public AppUserRoles AppUserRoles => _appUserRoles ?? (_appUserRoles = (AppUserRoles)new AppUserRoles(WTDP, AppUserId).Load(AppUserId));

        /// <summary>True when one of the user's roles holds the right of that name.</summary>
        public bool GetRight(string rightName)
        {
            if (_rights == null)
            {
                _rights = new HashSet<string>();
                // Joins the user's role links to each role's right links and then to the right
                // names. A right granted by two roles is stored once by the HashSet, and the
                // lookup compares names case-sensitively.
                using (DataTable dt = WTDP.OpenDataTable(
                    "SELECT AppUserRights.Name FROM AppUserRights INNER JOIN (AppRoleRightLinks INNER JOIN AppUserRoleLinks ON AppRoleRightLinks.UserRoleId = AppUserRoleLinks.UserRoleId) ON AppUserRights.AppRightId = AppRoleRightLinks.AppRightId WHERE AppUserRoleLinks.AppUserId = @AppUserId",
                    new[] { "@AppUserId" }, new object[] { AppUserId }))
                    foreach (DataRow dr in dt.Rows) _rights.Add(dr[0] as string);
            }
            return _rights.Contains(rightName);
        }

        /// <summary>
        /// Call after role or right links change, so that the next AppUserRoles or GetRight reads
        /// the database again.
        /// </summary>
        public void FlushRolesAndRights()
        {
            _appUserRoles = null;
            _rights = null;
        }

        /// <summary>
        /// A null password is hashed as the empty string.
        /// </summary>
        public string CreatePasswordHash(string password) => Hashing.ComputeMD5ForString(password ?? "");

        /// <summary>A hash no password gives: its user cannot log on.</summary>
        public string CreateNoLoginHash() => NoLoginHash;

        /// <summary>The user of that name, or null.</summary>
        public static AppUser GetUserByName(WTDataProvider wtdp, string name)
        {
            using (DataTable dt = wtdp.OpenDataTable("SELECT AppUserId, Name, PHash FROM AppUsers WHERE Name = @Name", new[] { "@Name" }, new object[] { name }))
            {
                // When several users share the name, the first returned row is used.
                if (dt.Rows.Count == 0) return null;
                var user = new AppUser(wtdp);
                user.FillDataFromSource(dt.Rows[0]);
                return user;
            }
        }

        public override string ToString() => $"{base.ToString()}, '{Name}'";
    }
}
