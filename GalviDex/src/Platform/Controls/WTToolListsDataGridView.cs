/*
 * Tool-list grid plus three criteria sets that each turn their criteria into a tool-list SQL query
 * for the multi-query grid base. CurrentToolListNr reads the colID cell, or returns 0 without a
 * selection.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.Controls.Search;

namespace GalviDex.Platform.Controls
{
    [ToolboxBitmap(typeof(DataGridView))]
    public class WTToolListsDataGridView : WTDGVMultiQueryDataGridView
    {
        public int CurrentToolListNr
        {
            get
            {
                if (!IsItemSelected)
                {
                    return 0;
                }
                return Convert.ToInt32(CurrentRow.Cells[Columns["colID"].Index].Value);
            }
        }
    }

    public class ToolListsCriteriaSet : DGVQueryBaseCriteriaSet
    {

        public override string Query
        {
            get
            {
                // base.Query is inserted at the template's {0}.
                return string.Format(SQLQueries.ToolLists, base.Query);
            }
        }

        public ToolListsCriteriaSet() : base()
        {
        }
    }

    public class ToolListsForActiveToolCriteriaSet : DGVQueryBaseCriteriaSet
    {

        public override string Query
        {
            get
            {
                // Only a space, not AND, goes before a non-empty FilterString; an empty one
                // inserts nothing.
                return string.Format(SQLQueries.ToolListsForActiveTool, FilterString.Length > 0 ? (" " + FilterString) : "");
            }
        }

        public ToolListsForActiveToolCriteriaSet() : base()
        {
        }
    }

    public class ToolListSelectionCriteriaSet : DGVQueryBaseCriteriaSet
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public override string Query
        {
            get
            {
                // set find path for ToolList query
                string tlQuery;

                // Contains is checked before the indexer. RCState with a value switches to
                // ToolListsByRCState, every other case uses ToolLists, and either template
                // receives base.Query at {0}.
                if (Contains("RCState") && this["RCState"].HasValue)
                {
                    log.Debug(string.Format("Searching TL by RC"));
                    tlQuery = SQLQueries.ToolListsByRCState;
                }
                else
                {
                    log.Debug(string.Format("Searching TL without RC"));
                    tlQuery = SQLQueries.ToolLists;
                }                

                return string.Format(tlQuery, base.Query);
            }
        }

        public ToolListSelectionCriteriaSet() : base()
        {
        }
    }
}
