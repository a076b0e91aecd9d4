/*
 * Fills the combo box with cut types read through the given data provider, shown by name with
 * their number as the value.
 */
using System.Data.SqlClient;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Platform.WTEntities;




namespace GalviDex.Platform
{
    internal class TypeOfCutsComboBox : WTComboBox
    {
        internal void LoadData(WTDataProvider WTDP)
        {
            TypeOfCuts toc = new TypeOfCuts(WTDP);
            // The records are loaded before binding, so the list is already filled when it is
            // assigned.
            toc.Load();
            this.DisplayMember = "Name";
            this.ValueMember = "NrAsInt";
            this.DataSource = toc;
        }
    }
}
