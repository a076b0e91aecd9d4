/*
 * Part-pictures grid bound to a fixed query joining PartPics with Owner, sorted by Name1;
 * CurrentPartPicID returns the base CurrentNr.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Search;


namespace GalviDex.Platform.Controls
{
    [ToolboxBitmap(typeof(DataGridView))]
    [DefaultProperty("Dock")]
    [AutoRefresh]
    public class WTPartPicsDataGridView : WTDGVCriteriaSetDataGridViewSimple
    {
        /// <summary>
        /// The inner join drops pictures without a matching Owner row.
        /// </summary>
        private const string GenericPartPicsQuery = @"select PartPics.ID, PartPics.OwnerNr, PartPics.Name1, PartPics.Name2, Owner.OName from PartPics INNER JOIN Owner ON Owner.Nr=PartPics.OwnerNr ORDER BY Name1;";

        public int CurrentPartPicID
        {
            get { return CurrentNr; }
        }

        public WTPartPicsDataGridView() : base()
        {
            SQL = GenericPartPicsQuery;
        }
    }
}
