/*
 * Binds a list box to a ClassesList, showing its Class entries as ClassBase and adding or removing
 * entries matched by Nr.
 */
using System.Collections.Generic;
using System.Linq;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    public class ClassesListBox : ClassesGroupsListBox
    {
        /// <summary>
        /// DataSource must hold a ClassesList, because the as-cast gives null for any other type.
        /// </summary>
        public override IEnumerable<ClassBase> DataSourceAsList => (DataSource as ClassesList).Select(cb => cb as ClassBase);

        public override void AddItem(ClassBase cb) => (DataSource as ClassesList).Add(cb as Class);
        public override void RemoveItem(ClassBase cb) => (DataSource as ClassesList).RemoveAll(item => item.Nr == cb.Nr);
    }
}
