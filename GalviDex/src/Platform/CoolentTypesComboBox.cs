/*
 * Fills the combo box with coolant types read through the given data provider, shown by name with
 * their number as the value.
 */
using System.Data.SqlClient;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Platform.WTEntities;


namespace GalviDex.Platform
{
    internal class CoolentTypesComboBox : WTComboBox
    {
        internal void LoadData(WTDataProvider WTDP)
        {
            CoolentTypes ctdt = new CoolentTypes(WTDP);
            ctdt.Load();
            this.DisplayMember = "CoolentName";
            this.ValueMember = "NrAsInt";
            // The list is bound last, after both member names are set.
            this.DataSource = ctdt;
        }
    }
}
