/*
 * Supplies two queries over class rows. ClassesList loads the classes of one second-level group,
 * given by ParentId, and AllClassesList loads every class regardless of group. Both select the
 * same four columns sorted by name.
 */
using System;
using System.Linq;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class ClassesList : ForeignEntitiesList<Class>
    {
        /// <summary>
        /// Convert.ToInt32 throws OverflowException for a group number outside the int range.
        /// </summary>
        public ClassesList(WTDataProvider wtdp, long classGroup2Nr) : base(wtdp, Convert.ToInt32(classGroup2Nr)) { }
        #region overidden methods
        protected override string GetQuery()
        {
            return $"SELECT Nr, Name, Comment, ClassGroup2Nr FROM {ItemTableName} WHERE (ClassGroup2Nr={ParentId}) ORDER BY Name;";
        }
        #endregion
    }

    // get all classes from database
    public class AllClassesList : EntitiesList<Class>
    {
        #region constructors
        public AllClassesList(WTDataProvider wtdp) : base(wtdp) { }
        #endregion
        protected override string GetQuery()
        {
            return $"SELECT Nr, Name, Comment, ClassGroup2Nr FROM Classes ORDER BY Name;";
        }

    }
}
