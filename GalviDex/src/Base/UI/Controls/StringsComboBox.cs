using GalviDex.Language;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    #region StringsComboBox class definition
    public class StringsComboBox: WTComboBox
    {
        /// <summary>
        /// Internal class which is used to bind comboBox
        /// </summary>
        private class CboListItem
        {
            /// <summary>
            /// ID property
            /// </summary>
            public short ID { get; set; }
            /// <summary>
            /// Name property
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="id">parameter</param>
            /// <param name="name">parameter</param>
            public CboListItem(short id, string name)
            {
                ID = id;
                Name = name;
            }
        }
        /// <summary>
        /// List of items
        /// </summary>
        private List<CboListItem> cboItems;

        /// <summary>
        /// Constructor
        /// </summary>
        public StringsComboBox()
        {
        }
        /// <summary>
        /// Loads comboBox with data from a string
        /// </summary>
        /// <param name="cboString">string containing items to be loaded</param>
        public void LoadDS(string cboString)
        {
            cboItems = new List<CboListItem>();
            string[] items = cboString.Split(';');
            for (int i = 0; i < items.Length; i += 2)
            {
                cboItems.Add(new CboListItem(Convert.ToInt16(items[i]), items[i + 1]));
            }
        }
        /// <summary>
        /// Loads comboBox with data from a list
        /// </summary>
        public void BindDS()
        {
            if (DataSource == null)
            {
                DisplayMember = "Name";
                ValueMember = "ID";
                DataSource = cboItems;
            }
        }
    }
    #endregion
}
