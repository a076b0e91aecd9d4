/*
 * Top level of the class group tree, stored in ClassGroups1, with its child ClassGroup2 entries
 * loaded lazily. CG2List builds the child list on first use and reloads it whenever its ParentId
 * no longer matches this entity's Nr, so changing Nr switches the children on the next access.
 * IsReferenced uses that list to report whether any child exists. ClassGroups1List and
 * ClassGroups2List supply the queries for all top-level groups and for one group's children.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("ClassGroups1", "ID", KeyName = "Nr")]
    public class ClassGroup1 : ClassBase
    {
        #region fields
        private ClassGroups2List _CG2List;
        #endregion

        #region properties
        public ClassGroups2List CG2List
        {
            get
            {
                // Created without a parent id; the check below then loads it for this Nr.
                if (_CG2List == null) _CG2List = new ClassGroups2List(WTDP);

                // With Nr 5 and a list loaded for 3, Load(5) runs before the list is returned.
                // With Nr 0 and a new list, no load happens and the list stays empty.
                if (_CG2List.ParentId != Nr)
                    _CG2List.Load(Convert.ToInt32(Nr));

                return _CG2List;
            }
            // A list assigned here is still reloaded on the next get if its ParentId differs from
            // Nr.
            set { _CG2List = value; }
        }
        #endregion

        #region ClassBase Members
        public override bool IsReferenced()
        {
            // Reading CG2List may run the child query, so this check can touch the database.
            return CG2List.Count > 0;
        }

        public override DataTable GetPossibleParents()
        {
            return null;
        }
        #endregion
        public ClassGroup1() { }
    }

    public class ClassGroups1List : EntitiesList<ClassGroup1>
    {
        #region constructors
        public ClassGroups1List(WTDataProvider wtdp) : base(wtdp) { }
        #endregion
        #region overidden methods
        protected override string GetQuery()
        {
            return $"SELECT Nr, Name FROM {ItemTableName} ORDER BY Name;";
        }
        #endregion
    }

    public class ClassGroups2List : ForeignEntitiesList<ClassGroup2>
    {
        public ClassGroups2List(WTDataProvider wtdp = null, long classGroup1Nr = 0) : base(wtdp, Convert.ToInt32(classGroup1Nr)) { }
        #region overidden methods
        protected override string GetQuery()
        {
            // Filters on ClassGroup1Nr, the column that ClassGroup2 reads in FillDataFromSource.
            return $"SELECT Nr, Name, ClassGroup1Nr FROM {ItemTableName} WHERE (ClassGroup1Nr={ParentId}) ORDER BY Name;";
        }
        #endregion
    }
}
