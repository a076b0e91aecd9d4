/*
 * Base list box for the class-search lists, binding any IWTDataBoundList by its Nr value and Name
 * display text. It also selects an entry by number through the DataSourceAsList that each subclass
 * supplies.
 */
using System.Collections.Generic;
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    public class ClassesGroupsListBox : GalviDex.Base.UI.Controls.WTListBox
    {
        /// <summary>
        /// DataSource is cleared before the list loads and rebinds. ValueMember is set before the
        /// new source is bound.
        /// </summary>
        public void ApplyData(IWTDataBoundList cglist)
        {
            DataSource = null;
            cglist.Load();
            ValueMember = "Nr";
            DataSource = cglist;
            DisplayMember = "Name";
        }


        /// <summary>
        /// If no entry has that number, the current selection stays unchanged.
        /// </summary>
        public void SetSelectedItemByNr(int nr)
        {
            ClassBase found = DataSourceAsList.FirstOrDefault(cb => cb.NrAsInt == nr);
            if (found != null)
                SelectedItem = found;
        }

        /// <summary>
        /// The base version is empty, so SetSelectedItemByNr never finds a match unless a subclass
        /// overrides it.
        /// </summary>
        public virtual IEnumerable<ClassBase> DataSourceAsList { get => Enumerable.Empty<ClassBase>(); }
        public virtual void AddItem(ClassBase cb) { }
        public virtual void RemoveItem(ClassBase cb) { }
    }
}
