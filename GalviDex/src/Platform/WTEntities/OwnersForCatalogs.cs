/*
 * Narrows the owner list to owners that have at least one row in Groups. It also reports each
 * owner's group count and orders the owners by description.
 */
using GalviDex.Base;
using System.Data.Common;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    public class OwnersForCatalogs : AllOwners
    {
        public OwnersForCatalogs(WTDataProvider wtdp)
            : base(wtdp)
        {
        }

        /// <summary>
        /// Grouping by every selected Owner column gives one row per owner, so COUNT(Groups.ID) is
        /// that owner's number of groups. The inner join excludes owners that have no groups.
        /// </summary>
        protected override string GetQuery()
        {
            // column order must be Nr, Description, Name, Date, GroupsCount
            return "SELECT " +
                            "Owner.Nr, " +
                            "Owner.Description, " +
                            "OName, " +
                            "ODate, " +
                            "COUNT(Groups.ID) AS GroupsCount " +
                   "FROM Owner " +
                        "INNER JOIN Groups ON Owner.Nr=Groups.OwnerNr " +
                   "GROUP BY Owner.Nr, Owner.Description, ODate, OName " +
                     "HAVING COUNT(Groups.ID) > 0 " +
                   "ORDER BY Owner.Description;";
        }
    } //end of class
} //end of namespace
