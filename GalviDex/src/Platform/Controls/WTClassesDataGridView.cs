/*
 * Classes grid bound to a fixed query over the Classes table sorted by name; the selected class
 * number is the base CurrentNr.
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
    public class WTClassesDataGridView : WTDGVCriteriaSetDataGridViewSimple
    {
        private const string GenericClassesQuery = "SELECT Nr, Name, Comment, ClassGroup2Nr FROM Classes ORDER BY Name;";

        public int CurrentClassNr
        {
            get
            {
                return CurrentNr;
            }
        }

        /// <summary>
        /// The selected value is read from the colNr column.
        /// </summary>
        public override string ValueMemberColumnName { get; set; } = "colNr";

        public WTClassesDataGridView() : base()
        {
            SQL = GenericClassesQuery;
        }
    }
}
