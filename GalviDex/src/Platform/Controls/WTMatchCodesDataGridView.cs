/*
 * Match-codes grid bound to a fixed query joining Owner and MatchCodes, sorted by Code;
 * CurrentMatchCodeID returns the base CurrentNr.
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
    public class WTMatchCodesDataGridView : WTDGVCriteriaSetDataGridViewSimple
    {
        /// <summary>
        /// The inner join lists only match codes whose OwnerNr has a matching Owner row.
        /// </summary>
        private const string GenericMatchCodesQuery =
            @"SELECT MatchCodes.ID, MatchCodes.Nr As Nr, MatchCodes.Code, MatchCodes.Text, MatchCodes.OwnerNr, Owner.Description AS OwnerDescription, Owner.OName AS OName FROM Owner INNER JOIN MatchCodes ON Owner.Nr = MatchCodes.OwnerNr ORDER BY MatchCodes.Code;";

        public int CurrentMatchCodeID
        {
            get { return CurrentNr; }
        }

        public WTMatchCodesDataGridView() : base()
        {
            SQL = GenericMatchCodesQuery;
        }
    }
}
