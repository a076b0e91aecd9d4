using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    public class OwnersDataGridView : WTDataBoundDataGridView
    {
        public override void LoadData(WTDataProvider wtdp)
        {
            OwnersForCatalogs ownersForCatalogs = new OwnersForCatalogs(wtdp);
            ownersForCatalogs.Load();
            // The GalviDex entry is dropped only when other owners exist. A list with a single
            // owner keeps it, so this step never empties the grid.
            if (ownersForCatalogs.Count > 1)
                ownersForCatalogs.RemoveGalviDex();
            this.DataSource = (object)ownersForCatalogs;
            this.ForceResize();
        }

        /// <summary>
        /// Direct cast, so a selected entity that is not an OwnerBase throws InvalidCastException.
        /// </summary>
        public OwnerBase SelectedOwner
        {
            get
            {
                return (OwnerBase)this.SelectedWTDataBoundEntity;
            }
        }
    }
}
