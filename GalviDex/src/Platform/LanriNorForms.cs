/*
 * Builds the WinForms grids and the result object used to pick a material through a chain of
 * groups, subgroups, material classes and materials. Column classes set a column's name, bound
 * field, header, visibility and sizing, and each grid subclass supplies its SQL query and column
 * list. MaterialBaseDGV loads the query result keyed on "Nr" and places visible columns ahead of
 * hidden ones. Setting ParentNr on a child grid filters or reloads it to the chosen parent's rows
 * and selects the first visible cell. Material grids build their select list from their columns,
 * so their InitializeColumns must run before data is loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
#region SAVE AS DLL: Usings to disable
using System.Xml.Serialization;

#endregion


namespace GalviDex.Platform
{
    #region Form-Handling

    /// <summary>
    /// Result of Formaktivitäten
    /// </summary>
    public class MaterialFormResult : EventArgs
    {
        public bool Hide;
        public int?     MatNr      { get; set; }
        public int?     ClassNr    { get; set; }
        public int MatNrAsInt => MatNr ?? 0;
        public int ClassNrAsInt => ClassNr ?? 0;
        /// <summary>
        /// A result counts as cancelled only when both numbers are null, e.g. new
        /// MaterialFormResult() gives IsCancelled true and MatNrAsInt 0, while a result carrying
        /// only a class number is not cancelled.
        /// </summary>
        public bool IsCancelled => !MatNr.HasValue && !ClassNr.HasValue;

        public MaterialFormResult( int? matNr = null, int? classNr = null, bool hide=true)
        {
            MatNr = matNr;
            ClassNr = classNr;
            Hide = hide;
        }
    }
    #endregion

    #region Formerzeugung

    #region DataGrid-Handling

    internal class DGVColumnBase : DataGridViewTextBoxColumn
    {
        internal DGVColumnBase() { }
        protected internal virtual void Initialize(string name)
        {
            Initialize(name,name);
        }
        protected internal virtual void Initialize(string name, string dataPropertyName)
        {
            Name = name;
            // The header always shows the bound field name, which can differ from Name, and every
            // column built here is read-only.
            DataPropertyName = HeaderText = dataPropertyName;
            ReadOnly = true;
        }
    }
    internal class DGVColumnInvisible : DGVColumnBase
    {
        internal DGVColumnInvisible() { }
        protected internal override void Initialize(string name)
        {
            base.Initialize(name);
            // Hiding happens after the base setup, so the column still carries a name and bound
            // field for data access.
            Visible = false;
        }
        internal static DGVColumnInvisible GetDGVColumn(string name)
        {
            var col = new DGVColumnInvisible();
            col.Initialize(name);
            return col;
        }
    }

    internal class DGVColumnNumeric : DGVColumnBase
    {
        internal DGVColumnNumeric() { }
        protected internal override void Initialize(string name)
        {
            base.Initialize(name);
            Visible = true;
            // Numeric columns size to their content, while string columns below take the remaining
            // width with Fill.
            AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }
        internal static DGVColumnNumeric GetDGVColumn(string name)
        {
            var col = new DGVColumnNumeric();
            col.Initialize(name);
            return col;
        }
    }


    internal class DGVColumnString : DGVColumnBase
    {
        internal DGVColumnString() { }
        protected internal override void Initialize(string name)
        {
            base.Initialize(name);
            Visible = true;
            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
        internal static DGVColumnString GetDGVColumn(string name)
        {
            return GetCustomDGVColumn(name, name);
        }
        /// <summary>
        /// Lets the column name differ from the bound field; GetDGVColumn passes the same string
        /// for both.
        /// </summary>
        internal static DGVColumnString GetCustomDGVColumn(string name, string dataPropertyName)
        {
            var col = new DGVColumnString();
            col.Initialize(name,dataPropertyName);
            return col;
        }
    }


    internal class MaterialBaseDGV : WTDGVCriteriaSetDataGridView
    {
        protected virtual string DSQuery => "";
        protected            int? _parentNr;
        /// <summary>
        /// Grids with no override of this setter throw when a parent number is assigned.
        /// </summary>
        public virtual int? ParentNr { set => throw new NotImplementedException("Setting of ParentNr must be explicitly implemented"); }

        internal MaterialBaseDGV()
        {
            // Turning off auto-generation means only the columns from GetColumns appear, not every
            // field the query returns.
            AutoGenerateColumns = false;
        }
        public override string ValueMember
        {
            // The getter always reports "Nr" whatever was assigned, matching the key column every
            // grid adds.
            get { return "Nr"; }
            set { base.ValueMember = value; }
        }
        /// <summary>
        /// Gives -1 when no row is selected; the cell value is cast straight to int.
        /// </summary>
        public int Nr => IsItemSelected  ? (int) CurrentRow.Cells["Nr"].Value : -1;
        public int SelectedRowIndex => SelectedRows.Count > 0 ? SelectedRows[0].Index : -1;

        protected void FillColumns( IEnumerable<DataGridViewColumn> colsList)
        {
            // Visible columns are inserted at rising positions so they keep their order at the
            // front, and hidden ones go to the end, e.g. [Nr hidden, Pos, Description] ends as
            // Pos, Description, Nr.
            int visPos = 0;
            foreach (var col in colsList)
                if (col.Visible) Columns.Insert(visPos++, col);
                else Columns.Add(col);
        }
        protected internal void InitializeColumns()
        {
            // Clearing first keeps repeated initialization from adding the same columns twice.
            Columns.Clear();
            FillColumns(GetColumns());
        }
        protected virtual List<DataGridViewColumn> GetColumns()
        {
            // Every grid starts from the hidden "Nr" column, which Nr, ValueMember and the primary
            // key in LoadData depend on.
            var colList = new List<DataGridViewColumn> { DGVColumnInvisible.GetDGVColumn("Nr") };
            return colList;
        }
        public override void LoadData( WTDataProvider wtdp)
        {
            var dSet = wtdp.OpenDataTable(DSQuery);
            // The query must return an "Nr" column, since it becomes the table's primary key.
            dSet.PrimaryKey = new[]{dSet.Columns["Nr"]};
            LoadData(dSet);
        }
    }

    internal class MatGroupsBaseDGV : MaterialBaseDGV
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

        protected virtual string ParentFieldName => throw new NotImplementedException("ParentFieldName must be explicitly defined!");

        public override int? ParentNr {
            set
            {
                // An unchanged value returns early, so the filter and selection are not reset.
                if (_parentNr == value) return;
                _parentNr = value;
                // A null parent only clears the selection and leaves the previous row filter in
                // place.
                if (!_parentNr.HasValue)
                {
                    ClearSelection();
                    return;
                }

                // With parent 5 in MatGroups2DGV the filter is "MatGroup1Nr=5"; the first visible
                // cell of the filtered rows then becomes current and selected.
                SetRowFilter($"{ParentFieldName}={_parentNr}");
                CurrentCell= GetFirstVisibleCell();
                SetSelectedByCurrentCell();
            }
        }

        internal bool SetCurrentByPos(string posValue)
        {

            // Compares the Pos cell's text with the given value, makes the first match current and
            // returns true, or false if no row matches.
            foreach (DataGridViewRow row in Rows)
            {
                if (row.Cells["Pos"].Value.ToString() != posValue) continue;
                CurrentCell = row.Cells["Pos"];
                return true;
            }
            return false;
            
        }
    }

    internal class MatGroupsDGV : MatGroupsBaseDGV
    {
        protected override string DSQuery => "SELECT Nr, Pos, Description FROM MatGroups1 ORDER BY MatGroups1.Pos;";
        protected override List<DataGridViewColumn> GetColumns()
        {
            List<DataGridViewColumn> colList = base.GetColumns();
            colList.Add(DGVColumnNumeric.GetDGVColumn("Pos"));
            colList.Add(DGVColumnString.GetDGVColumn("Description"));
            return colList;
        }
    }

    internal class MatGroups2DGV : MatGroupsDGV
    {
        /// <summary>
        /// Inherits the Pos and Description columns and adds the hidden parent key used by the row
        /// filter.
        /// </summary>
        protected override string DSQuery => "SELECT Nr, Pos, Description, MatGroup1Nr FROM MatGroups2 ORDER BY MatGroups2.Pos;";
        protected override List<DataGridViewColumn> GetColumns()
        {
            List<DataGridViewColumn> colList = base.GetColumns();
            colList.Add(DGVColumnInvisible.GetDGVColumn("MatGroup1Nr"));
            return colList;
        }
        protected override string ParentFieldName => "MatGroup1Nr";
    }

    internal class MatClassesDGV : MatGroupsBaseDGV
    {
        protected override string DSQuery => "SELECT Nr, MatGroup2Nr, Pos, Description, Quality, DMC FROM MatClasses ORDER BY Pos;";

        /// <summary>
        /// Null when no row is selected, because Nr is then -1.
        /// </summary>
        public int? MatClassNr => Nr > -1 ? Nr : new int?();

        protected override List<DataGridViewColumn> GetColumns()
        {
            List<DataGridViewColumn> colList = base.GetColumns();
            colList.Add(DGVColumnNumeric.GetDGVColumn("Pos"));
            colList.Add(DGVColumnString.GetDGVColumn("Quality"));
            // Only Pos and Quality are shown; Description, DMC and the parent key stay loaded but
            // hidden.
            colList.Add(DGVColumnInvisible.GetDGVColumn("Description"));
            colList.Add(DGVColumnInvisible.GetDGVColumn("DMC"));
            colList.Add(DGVColumnInvisible.GetDGVColumn("MatGroup2Nr"));
            return colList;
        }
        protected override string ParentFieldName => "MatGroup2Nr";
    }

    internal class MCMaterialsDGV : MaterialBaseDGV
    {
        /// <summary>
        /// Needs at least three entries before GetColumns runs; the first is also the sort column
        /// of the query.
        /// </summary>
        protected string[] CustomColumns;
        public MCMaterialsDGV()
        {
        }
        public string ParentTableName { get; set; }
        public int? MatNr => Nr > -1 ? Nr : new int?();
        public int? MatClassNr => IsItemSelected ? (int?)CurrentRow.Cells["MatClassNr"].Value : null;
        public int parentMatClassNr { get; set; }
        public override int? ParentNr
        {
            set
            {
                if (_parentNr != value)
                {
                    // A null parent hides every row with the filter "false" without storing it, so
                    // _parentNr keeps the old class.
                    if (!value.HasValue)
                    {
                        SetRowFilter("false");
                        return;
                    }

                    // The query embeds _parentNr, so it is stored before reloading the materials
                    // of the new class.
                    _parentNr = value;
                    LoadData(WTDataProvider.WTDP);
                    CurrentCell = GetFirstVisibleCell();
                    SetSelectedByCurrentCell();
                }
                else if (value.HasValue)
                {
                    SetRowFilter("");
                }
            }
        }
        public override object SelectedValue 
        { 
            get => base.SelectedValue;
            set
            {
                // Null or 0 means no material and clears the selection; any other value must be an
                // int.
                if (value == null || (int) value == 0)
                {
                    ClearSelection();
                    return;
                }
                base.SelectedValue = value;
                DisplayCurrentCell();
            }
        }
        /// <summary>
        /// Unlike the base InitializeColumns this does not clear Columns first.
        /// </summary>
        protected internal void InitializeColumns( string[] customColumns)
        {
            CustomColumns = customColumns;
            FillColumns(GetColumns());
        }

        protected override List<DataGridViewColumn> GetColumns()
        {
            List<DataGridViewColumn> colList = base.GetColumns();
            // Distinct drops repeats, e.g. custom columns {"Name","Description","Pos"} give Name,
            // Description, Pos, Quality, MatClassNr.
            List<string> uniqueCols = new[] { CustomColumns[0], CustomColumns[1], CustomColumns[2], "Description", "Quality", "MatClassNr" }.Distinct().ToList();

            colList.AddRange(uniqueCols.Select((colName) => DGVColumnString.GetCustomDGVColumn(colName, colName)));

            return colList;
        }

        /// <summary>
        /// Builds fresh columns on each read and joins their bound fields in brackets, e.g.
        /// "[Nr],[Name],[Description]", so the select list always matches the grid's columns.
        /// </summary>
        protected string uniqueColNamesString =>
            string.Join(",",
                GetColumns()
                    .Select((c) => c.DataPropertyName)
                    .Distinct()
                    .Select((cName) => $"[{cName}]"));
        protected override string DSQuery =>
            $"SELECT {uniqueColNamesString} FROM Materials WHERE MatClassNr={_parentNr} ORDER BY [{CustomColumns[0]}];";
        /// <summary>
        /// Assumes the data source is a DataView and yields the "Nr" value of each row the view
        /// currently shows.
        /// </summary>
        internal IEnumerable<object> DataSourceAsIEnumerable => 
            (DataSource as DataView).ToTable().AsEnumerable().Select(dr => dr[ValueMember]);
    }
    internal class MaterialsDGV : MCMaterialsDGV
    {
        /// <summary>
        /// Same select list as the class grid but over all materials, with no MatClassNr filter.
        /// </summary>
        protected override string DSQuery =>
            $"SELECT {uniqueColNamesString} FROM Materials ORDER BY [{CustomColumns[0]}];";

        protected override List<DataGridViewColumn> GetColumns()
        {
            List<DataGridViewColumn> colList = base.GetColumns();
            // Adds a hidden "User" column only when the custom columns do not already name one, so
            // the query selects it once.
            if (colList.All((col) => col.Name != "User"))
                colList.Add(DGVColumnInvisible.GetDGVColumn("User"));

            return colList;
        }
    }
    #endregion
    #endregion
}
