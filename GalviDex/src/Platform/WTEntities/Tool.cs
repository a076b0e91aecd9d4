/*
 * Maps rows of the Tools table to a bindable entity whose persisted properties raise a change
 * notification only when the value actually differs, with attributes naming the table, key and
 * column mappings. It supplies revision support by naming the revision table and creating revision
 * instances, and uses SQL against the parts assigned to the tool to check their release records.
 * Static helpers read single columns for a tool number through the default data provider without
 * loading an entity. The cutter is built lazily on first read.
 */
using System;
using System.Data;
using System.Data.Common;
using GalviDex.Base;
using GalviDex.WTInfo;
using System.Runtime.CompilerServices;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("Tools", "ID", KeyName = "Nr")]
    [ChildRelation("CustomData", "ToolNr", false, DeleteChild = true)]
    public class Tool : ToolAndPartBase, ITempSettingBound
    {
        [DBFieldLong(Copyable = false)]
        public override long Nr
        {
            get { return base.Nr; }
            set
            {
                if (value != base.Nr)
                {
                    base.Nr = value;
                    OnPropertyChanged(nameof(Nr));
                }
            }
        }

        [DBFieldTimeSpan(DefaultValue = null)]
        public TimeSpan ToolLife
        {
            get
            { return _ToolLife; }
            set
            {
                if (value != _ToolLife)
                {
                    _ToolLife = value;
                    OnPropertyChanged(nameof(ToolLife));
                }
            }
        }
        private TimeSpan _ToolLife;

        public string ToolLifeString
        {
            get { return ToolLife.ToDisplayString("s"); }
            // Text that fails to parse is ignored, so ToolLife keeps its previous value.
            set
            {
                if (WTTimeSpanFormatter.TryParse(value, "s", out TimeSpan ts))
                    ToolLife = ts;
            }
        }

        [DBFieldInt(DBFieldName = "[T-Number]")]
        public int TNumber
        {
            get
            { return _TNumber; }
            set
            {
                if (value != _TNumber)
                {
                    _TNumber = value;
                    OnPropertyChanged(nameof(TNumber));
                }
            }
        }
        private int _TNumber;

        [DBFieldInt(DefaultValue = null)]
        public int? CoolentType
        {
            get
            { return _CoolentType; }
            set
            {
                if (value != _CoolentType)
                {
                    _CoolentType = value;
                    OnPropertyChanged(nameof(CoolentType));
                }
            }
        }
        private int? _CoolentType;

        [DBFieldFloat(DBFieldName = "[Size]")]
        public float Size
        {
            get
            { return _Size; }
            set
            {
                if (value != _Size)
                {
                    _Size = value;
                    OnPropertyChanged(nameof(Size));
                }
            }
        }
        private float _Size;

        private int sizeAsInt => (int)Size;
        /// <summary>
        /// Size is truncated toward zero and a result of 0 is replaced by 1, e.g. Size 0.7 gives 1
        /// and Size 12.9 gives 12.
        /// </summary>
        public int RealSizeAsInt => sizeAsInt == 0 ? 1 : sizeAsInt;

        [DBFieldBool]
        public override bool NonMetric
        {
            // Both accessors invert the base flag, so a value set here reads back unchanged while
            // the base holds its opposite.
            get { return !base.NonMetric; }
            set { base.NonMetric = !value; }
        }

        protected override int CutDataListParentValue => NrAsInt;

        public override Cutter TPCutter
        {
            get
            {
                // The cutter is created for the current Nr and filled only when none exists yet;
                // assigning null through the setter makes the next read rebuild and refill it.
                if (base.TPCutter == null) {
                    base.TPCutter = new ToolCutter(WTDP, Nr);
                    ((ToolCutter)_TPCutter).FillData(true);
                }
                return base.TPCutter;
            }
            set { base.TPCutter = value; }
        }

        public override string CutDataWTReportingLocation => "2-Tools";


        public Tool()
        {
        }

        public Tool(WTDataProvider wtdp, long activeNr) : base(wtdp, activeNr)
        {
            EntityName =  "Tool";
            // The cut data list starts with parent value 0, while CutDataListParentValue reports
            // NrAsInt.
            _CutDataList = new ToolCutDataList(WTDP, 0);
        }

        public override string RevisionEntityFieldName => "ToolsNr";

        public override string RevisionEntityName => "AssembledTool";

        public override string RevisionEntityDescription => Nr + "   " + Descript;

        public override string RevisionsTableName => GetDBMeta(typeof(ToolRevision)).TableName;

        public override RevisionBase GetRevisionInstance(WTDataProvider wtdp = null, int nr = 0)
        {
            return new ToolRevision(wtdp, nr);
        }

        public override bool HasCascaded()
        {
            // The LEFT JOIN with the IS NULL filter keeps only parts of this tool that have no
            // RCParts row at all, so the result is true when at least one such part exists.
            using (var reader = WTDP.OpenDataset("SELECT Parts.ID, RCParts.Revision FROM (Parts INNER JOIN ToolParts ON Parts.ID = ToolParts.PartID) LEFT JOIN RCParts ON Parts.ID = RCParts.PartID WHERE ToolParts.ToolNr=" + Nr + " AND RCParts.Revision IS NULL ORDER BY RCParts.Revision;"))
                return !reader.IsEmpty();
        }

        public override DbCommand GetCascadedCommand()
        {
            // For each part of the tool this yields either its RCParts row whose revision equals
            // that part's maximum, or a row with null revision fields when the part has none.
            DbCommand cmd = WTDP.GetCommand(
                "SELECT RCParts.ID, Parts.MID, Parts.UNr, Parts.Descript, MaxRev.MaxRevision AS Revision, RCParts.ChangeToState AS State " +
                "FROM (RCParts RIGHT JOIN Parts ON RCParts.PartID = Parts.ID) INNER JOIN (ToolParts LEFT JOIN (SELECT RCParts.PartID, Max(RCParts.Revision) AS MaxRevision FROM RCParts GROUP BY RCParts.PartID) AS MaxRev ON ToolParts.PartID = MaxRev.PartID) ON Parts.ID = ToolParts.PartID " +
                "WHERE (((RCParts.Revision)=[MaxRev].[MaxRevision] Or (RCParts.Revision) Is Null) AND ((ToolParts.ToolNr)=@ToolNr)) ORDER BY RCParts.ID;");
            // The tool number is bound as the @ToolNr parameter instead of being concatenated into
            // the text.
            var param = WTDP.GetDbParameter("ToolNr", DbType.Int32, 0, "ToolNr");
            param.Value = Nr;
            cmd.Parameters.Add(param);
            return cmd;
        }

        /// <summary>
        /// Yields null when no tool row matches the number.
        /// </summary>
        public static int? GetTNumber(int toolNr) => (int?)WTDataProvider.GetDefaultInstance().ExecuteScalar($"SELECT TOP 1 [T-Number] FROM Tools WHERE Nr = {toolNr}");

        /// <summary>
        /// A missing row makes ExecuteScalar return null, which becomes 0.
        /// </summary>
        public static float GetSize(int toolNr) => (float)(WTDataProvider.GetDefaultInstance().ExecuteScalar($"SELECT TOP 1 [Size] FROM Tools WHERE Nr = {toolNr}") ?? 0f);

        /// <summary>
        /// Only a float column value is converted; any other result, including no row, gives a zero
        /// TimeSpan.
        /// </summary>
        public static TimeSpan GetToolLife(int toolNr) => WTDataProvider.GetDefaultInstance().ExecuteScalar($"SELECT TOP 1 [ToolLife] FROM Tools WHERE Nr = {toolNr}") is float toolLife ? DBFieldTimeSpan.GetFromDBValue(toolLife) : default(TimeSpan);
        /// <summary>
        /// Name of the temporary setting this entity is bound to through ITempSettingBound.
        /// </summary>
        public string SettingName() => "ActiveToolNr";
    }
}
