/*
 * A check box that unchecks itself once its data bindings are emptied, unless
 * ResetIfDataBindingsEmpty is false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class WTCheckBox : CheckBox
    {
        public WTCheckBox()
        {
            ResetIfDataBindingsEmpty = true;
            DataBindings.CollectionChanged += DataBindingsOnCollectionChanged;
        }

        [DefaultValue(true)]
        public bool ResetIfDataBindingsEmpty { get; set; }

        private void DataBindingsOnCollectionChanged(object sender, CollectionChangeEventArgs collectionChangeEventArgs)
        {
            // Runs on every change to the collection, so it also resets after a Clear or the
            // removal of the last binding.
            if (ResetIfDataBindingsEmpty && DataBindings.Count < 1)
                Checked = false;
        }
    }
}
