/*
 * Binds a list box to a ClassGroups2List, showing its entries as ClassBase and adding or removing
 * entries matched by Nr.
 */
using System.Collections.Generic;
using System.Linq;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    public class ClassGroups2ListBox : ClassesGroupsListBox
    {
        public override IEnumerable<ClassBase> DataSourceAsList => (DataSource as ClassGroups2List).Select(cb => cb as ClassBase);


        /// <summary>
        /// A ClassBase that is not a ClassGroup2 is passed on as null by the as-cast.
        /// </summary>
        public override void AddItem(ClassBase cb) => (DataSource as ClassGroups2List).Add(cb as ClassGroup2);
        public override void RemoveItem(ClassBase cb) => (DataSource as ClassGroups2List).RemoveAll(item => item.Nr == cb.Nr);
    }
}
