/*
 * Groups grid bound to a fixed query joining Owner and Groups, sorted by Name1, showing each
 * group's owner description and name. CurrentGroupID reads the colID cell of the current row and
 * returns 0 without a selection.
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
    public class WTGroupsDataGridView : WTDGVCriteriaSetDataGridViewSimple
    {
        /// <summary>
        /// The inner join lists only groups whose OwnerNr has a matching Owner row.
        /// </summary>
        private const string GenericGroupsQuery =
            @"SELECT Groups.ID, Groups.Name1, Groups.Name2, Groups.Rem1, Groups.Rem2, Groups.OwnerNr, Active, UpperGroup, Owner.Description AS OwnerDescription, Owner.OName AS OName FROM Owner INNER JOIN Groups ON Owner.Nr = Groups.OwnerNr ORDER BY Name1;";

        public int CurrentGroupID
        {
            get
            {
                if (!IsItemSelected)
                {
                    return 0;
                }
                return System.Convert.ToInt32(CurrentRow.Cells[Columns["colID"].Index].Value);
            }
        }

        public WTGroupsDataGridView() : base()
        {
            SQL = GenericGroupsQuery;
        }
    }
}
