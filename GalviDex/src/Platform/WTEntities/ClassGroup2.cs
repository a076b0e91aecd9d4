/*
 * Second level of the class group tree, stored in ClassGroups2 with a ClassGroup1Nr that points to
 * its parent. Its Classes list loads lazily and reloads when Nr changes, in the same way as
 * ClassGroup1.CG2List.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("ClassGroups2", "ID", KeyName = "Nr")]
    public class ClassGroup2 : ClassBase
    {
        private ClassesList _Classes;

        [DBFieldInt]
        public int ClassGroup1Nr { get; set; }

        public ClassesList Classes
        {
            get
            {
                // Starts with parent 0, so an entity with Nr 0 never triggers a load and gets an
                // empty list.
                if (_Classes == null) _Classes = new ClassesList(WTDP, 0);

                if (_Classes.ParentId != Nr)
                    _Classes.Load(Convert.ToInt32(Nr));

                return _Classes;
            }
        }

        /// <summary>
        /// The base call fills Name first, then ClassGroup1Nr is read, so the loading query must
        /// select that column.
        /// </summary>
        public override void FillDataFromSource(DataRow dr)
        {
            base.FillDataFromSource(dr);
            ClassGroup1Nr = WTDataProvider.GetFieldValue<int>(dr, nameof(ClassGroup1Nr));
        }

        #region ClassBase Members
        public override DataTable GetPossibleParents()
        {
            return null;
        }
        #endregion
        public ClassGroup2(){ }
    }
}
