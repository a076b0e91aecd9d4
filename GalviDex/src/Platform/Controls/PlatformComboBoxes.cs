using System.Linq;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Controls
{
    /// <summary>Choice of a material class, shown by its DMC.</summary>
    public class MatClassesComboBox : WTComboBox
    {
        public void InitializeDataSource(WTDataProvider wtdp)
        {
            DisplayMember = nameof(MatClass.DMC);
            ValueMember = nameof(MatClass.NrAsInt);
            DataSource = new EntitiesList<MatClass>(wtdp).LoadData().OrderBy(mc => mc.DMC).ToList();
        }

        /// <summary>DMC of the chosen class; null while none is chosen.</summary>
        public string CurrentDMC => (SelectedItem as MatClass)?.DMC;
    }

    /// <summary>Choice of a catalog owner (OwnersForCatalogs) as a search criterion.</summary>
    public class CatalogsComboBox : CriterionComboBox
    {
        public override void LoadData(WTDataProvider wtdp)
        {
            DisplayMember = nameof(OwnerBase.Description);
            ValueMember = nameof(OwnerBase.Nr);
            DataSource = new OwnersForCatalogs(wtdp).LoadData().ToList();
        }
    }
}
