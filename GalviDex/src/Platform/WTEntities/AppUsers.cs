/*
 * Loads every AppUsers row with its id, name and PHash column, ordered by name, into a list of
 * AppUser entities.
 */
using System.Data.SqlClient;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class AppUsers : EntitiesList<AppUser>
    {
        public AppUsers(WTDataProvider wtdp) : base(wtdp) { }

        protected override string GetQuery()
        {
            return "SELECT AppUserId, Name, PHash FROM AppUsers ORDER BY Name";
        }
    }
}
