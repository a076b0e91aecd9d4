/*
 * Collects data-bound entities and lists over the Parts, ToolParts, TypeOfCut, Workstations and
 * version tables, plus the WTEntity base that keys entities on a long Nr. Lists build their SELECT
 * in GetQuery and fill each row in LoadDataRow. Entities expose lazily loaded related data; the
 * cut-data and site-price lists reload when the key they were loaded for differs. Workstation
 * helpers resolve the current machine's workstation from a name taken from local settings,
 * creating the row on first use. WTEntity supplies key helpers and an insert that reads the new
 * key back inside the insert's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Loads the Parts row of one ID with its adjustment and cutter flags; ID is excluded from
    /// copying, and the string fields default to null.
    /// </summary>
    [DBTable("Parts", "ID", KeyName = "ID")]
    public class PartData : WTDataBound
    {
        /// <summary>
        /// Only stores the key; the fields keep their defaults until FillData runs or a list sets
        /// them.
        /// </summary>
        public PartData(WTDataProvider wtdp = null, int id = 0)
            : base(wtdp)
        {
            ID = id;
        }

        [DBFieldInt(Copyable = false)]
        public int ID { get; set; }

        [DBFieldString(DefaultValue = null)]
        public string How { get; set; }

        [DBFieldBool] public bool NonMetric { get; set; }
        [DBFieldBool] public bool AdjDM { get; set; }
        [DBFieldBool] public bool DMChange { get; set; }
        [DBFieldBool] public bool NameGiving { get; set; }
        [DBFieldBool] public bool MeasurePoint { get; set; }

        [DBFieldFloat] public float DMC { get; set; }
        [DBFieldFloat] public float DMMin { get; set; }
        [DBFieldFloat] public float DMMax { get; set; }

        [DBFieldBool] public bool AdjArc { get; set; }

        [DBFieldFloat] public float CArc { get; set; }
        [DBFieldShort] public short ArcInfluence { get; set; }

        [DBFieldFloat] public float ZInfluence { get; set; }
        [DBFieldFloat] public float XInfluence { get; set; }

        [DBFieldBool] public bool AdjZ { get; set; }

        [DBFieldFloat] public float ZMax { get; set; }
        [DBFieldFloat] public float ZMin { get; set; }

        [DBFieldBool] public bool Adapter { get; set; }
        [DBFieldBool] public bool Clutch { get; set; }
        [DBFieldBool] public bool Cutter { get; set; }
        [DBFieldShort] public short MaskNr { get; set; }
        [DBFieldString(DefaultValue = null)] public string InfoLink2 { get; set; }
        [DBFieldString(DefaultValue = null)] public string InfoLink3 { get; set; }

        protected PartCutDataList _CutDataList = null;
        /// <summary>
        /// Created once with parent 0 and reloaded whenever the part's ID differs from the ID it
        /// was loaded for, so a changed ID takes effect on the next read.
        /// </summary>
        public PartCutDataList CutDataList
        {
            get
            {
                if (_CutDataList == null)
                    _CutDataList = new PartCutDataList(WTDP, 0);
                if (_CutDataList.ParentId != ID)
                {
                    // After each load, every cut-data entry gets the part's MaskNr, overwriting
                    // the loaded value; entries added later are not touched.
                    _CutDataList.Load(ID);
                    foreach (CutData cd in _CutDataList)
                        cd.MaskNr = MaskNr;
                }
                return _CutDataList;
            }
        }
    }

    /// <summary>
    /// Orders tool parts by Pos alone; parts with equal Pos compare as equal.
    /// </summary>
    public class PosComparer : IComparer<ToolPart>
    {
        #region IComparer<ToolPart> Members
        public int Compare(ToolPart x, ToolPart y)
        {
            return x.Pos.CompareTo(y.Pos);
        }
        #endregion
    }

    /// <summary>
    /// Orders by PartID, then by Pos. Equals uses the same comparison, so two tool parts are equal
    /// exactly when both PartID and Pos match.
    /// </summary>
    public class PartPosComparer : IEqualityComparer<ToolPart>, IComparer<ToolPart>
    {
        #region IComparer<ToolPart> Members

        public int Compare(ToolPart x, ToolPart y)
        {
            if (x.PartID != y.PartID)
                return x.PartID.CompareTo(y.PartID);
            return x.Pos.CompareTo(y.Pos);
        }
        #endregion
        #region IEqualityComparer<ToolPart> Members
        public bool Equals(ToolPart x, ToolPart y)
        {
            return Compare(x, y) == 0;
        }
        public int GetHashCode(ToolPart obj)
        {
            // Shifts PartID 16 bits inside a long before adding Pos, so the shift cannot overflow
            // an int; e.g. PartID 3 and Pos 2 give 3*65536+2 = 196610. Pairs that compare equal
            // always hash alike; distinct pairs may collide and are then told apart by Equals.
            return ((((long)obj.PartID) << 16) + obj.Pos).GetHashCode();
        }
        #endregion
    }

    [DBMetaDescriptor(typeof(ToolPartMetaDescriptor))]
    public class ToolPart : ToolPartBase
    {
        public ToolPart()
            : base() { }

        public ToolPart(WTDataProvider wtdp)
            : base(wtdp) { }

        /// <summary>
        /// Both field lists are plain column names. Pos and ToolNr appear only in the insert list,
        /// so an update writes the seven listed columns and leaves those two as stored.
        /// </summary>
        private class ToolPartMetaDescriptor : WTDataBoundWithCompoundKeyMetaDescriptor
        {
            public ToolPartMetaDescriptor(WTDataProvider wtdp)
                : base(wtdp) { }

            protected override string GetUpdateFieldsList()
            {
                return "PartID, Nbr, How, AdjDMVal, AdjZVal, AdjArcVal, AdjXVal";
            }

            protected override string GetInsertFieldsAsString()
            {
                return GetUpdateFieldsList() + ", Pos, ToolNr";
            }
        }

        /// <summary>
        /// Site price entries of this part, cached and reloaded when PartID changes (see
        /// SiteParts).
        /// </summary>
        private SitePartsList _SiteParts = null;
        private AppUserSelections AUS = AppUserSelections.GetInstance();

        /// <summary>
        /// Returns owner identifier
        /// </summary>
        [DBFieldString(DefaultValue = null)]
        public string Owner { get; set; }

        /// <summary>
        /// Returns internal tool number
        /// </summary>
        [DBFieldInt(DefaultValue = null)]
        public int? UNr { get; set; }

        /// <summary>
        /// Returns part "number string" (EFPartNumber!)
        /// </summary>
        [DBFieldString]
        public string MID { get; set; }

        [DBFieldString(DefaultValue = null)]
        public string Descript { get; set; }

        [DBFieldString(DefaultValue = null)]
        public string Sort { get; set; }

        [DBFieldString(DefaultValue = null)]
        public string Design { get; set; }

        [DBFieldString(DefaultValue = null)]
        public string UID { get; set; }

        [DBFieldBool(DefaultValue = false)]
        public bool NonMetric { get; set; }

        [DBFieldFloat]
        public float ZInfluence { get; set; }

        [DBFieldShort(DefaultValue = null)]
        public short OwnerNr { get; set; }

        /// <summary>
        /// Weight multiplies this by Nbr; e.g. Nbr 4 with PRTWeight 0.5 gives 2.
        /// </summary>
        [DBFieldFloat]
        public float PRTWeight { get; set; }
        /// <summary>
        /// ActualPrice uses this owner price when OwnerNr is non-zero and the current site's Price
        /// otherwise; e.g. Nbr 3, OwnerNr 2 and OPrice 10 give 30.
        /// </summary>
        [DBFieldFloat]
        public float OPrice { get; set; }

        /// <summary>
        /// Total weight of the PRT*Nbr
        /// </summary>
        public float Weight { get { return (float)Nbr * PRTWeight; } }

        /// <summary>
        /// Weighted price
        /// </summary>
        public float ActualPrice { get { return OwnerNr != 0 ? (float)Nbr * OPrice : (float)Nbr * Price; } }

        /// <summary>
        /// Price from the Price table for the effective PartNumber for the Site selected (Site.CurrentNr)
        /// </summary>
        public float Price
        {
            get
            {
                // Gives 0 when the part has no used price entry for the current site.
                return currentSitePart != null ? currentSitePart.Price : 0F;
            }
        }

        /// <summary>
        /// Place from the Price table for the effective PartNumber for the Site selected (Site.CurrentNr)
        /// </summary>
        public string Place
        {
            get
            {
                // Gives an empty string, not null, when there is no such entry.
                return currentSitePart != null ? currentSitePart.Place : "";
            }
        }

        private SitePart currentSitePart
        {
            get
            {
                // Takes the first entry for Site.CurrentNr that is flagged PSUsed; & on two bools
                // is a logical AND that evaluates both sides. Reading this loads SiteParts from
                // the database when needed.
                return SiteParts.FirstOrDefault(sp => sp.SiteNr == Site.CurrentNr & sp.PSUsed);
            }
        }

        private SitePartsList SiteParts
        {
            get
            {
                // Created once with part 0 and reloaded when PartID differs from the loaded part,
                // so after a PartID change the next read of Price or Place queries again.
                if (_SiteParts == null)
                    _SiteParts = new SitePartsList(WTDP, 0);
                if (this.PartID != _SiteParts.PartID)
                    _SiteParts.Load(this.PartID);
                return _SiteParts;
            }
        }

        /// <summary>
        /// Item is addon
        /// </summary>
        [DBFieldBool]
        public bool AddOn { get; set; }

        /// <summary>
        /// Returns equipment which must come after using the latter equipment
        /// </summary>
        [DBFieldShort(DefaultValue = (short)1)]
        public short Following { get; set; }

        [DBFieldShort]
        public short ArcInfluence { get; set; }

        [DBFieldBool]
        public bool Coolent { get; set; }
        [DBFieldFloat]
        public float XInfluence { get; set; }

        private PartData _Part = null;
        public PartData Part
        {
            get
            {
                // Loaded from the database on the first read. The setter lets lists hand in a
                // partly filled PartData, so no query runs. A later PartID change does not reload
                // it.
                if (_Part == null)
                {
                    _Part = new PartData(WTDP, PartID);
                    _Part.FillData(true);
                }
                return _Part;
            }
            set { _Part = value; }
        }

        /// <summary>
        /// Indicates, if this part is a Cutter insert
        /// (*not a namegiving* and is a *cutter*)
        /// </summary>
        public bool IsInsert
        {
            get
            {
                // Reads Part, so the first call may load the part row unless a list has already
                // set it.
                return !Part.NameGiving && Part.Cutter;
            }
        }

        /// <summary>
        /// Number of a milling file for machining with a given instrument
        /// </summary>
        [DBFieldInt(DefaultValue = null)]
        public int? MatchM1 { get; set; }

        // milling section

        [DBFieldShort(DefaultValue = (short)1)]
        public short MatchMMode1 { get; set; }

        [DBFieldFloat]
        public float MatchSize1 { get; set; }

        [DBFieldInt(DefaultValue = null)]
        public int? MatchC1 { get; set; }

        [DBFieldShort(DefaultValue = (short)1)]
        public short MatchCMode1 { get; set; }
        
        [DBFieldFloat]
        public float MatchCMin1 { get; set; }
        
        [DBFieldFloat]
        public float MatchCMax1 { get; set; }

        [DBFieldInt(DefaultValue = null)]
        public int? MatchC2 { get; set; }

        [DBFieldShort(DefaultValue = (short)1)]
        public short MatchCMode2 { get; set; }
        
        [DBFieldFloat]
        public float MatchCMin2 { get; set; }
        
        [DBFieldFloat]
        public float MatchCMax2 { get; set; }

        [DBFieldInt(DefaultValue = null)]
        public int? MatchC3 { get; set; }
        
        [DBFieldShort(DefaultValue = (short)1)]
        public short MatchCMode3 { get; set; }
        
        [DBFieldFloat]
        public float MatchCMin3 { get; set; }
        
        [DBFieldFloat]
        public float MatchCMax3 { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: OwnerNr={1}, UNr={2}, MID='{3}'", base.ToString(), OwnerNr, UNr, MID);
        }
        #region Entity impl.

        public override IWTDataBound FillData(bool beQuiet = false)
        {
            // ToolPart is filled only through the lists' LoadDataRow; calling FillData always
            // throws.
            throw new NotImplementedException("Filled from list only, to  implement - override FillFromDataSource");
        }
        #endregion
    }

    /// <summary>
    /// Loads the parts of one tool in position order, skipping add-ons and measure points.
    /// </summary>
    public class ToolPartList : WTDataBoundList<ToolPart>
    {
        private readonly int toolNr;

        public ToolPartList(WTDataProvider wtdp)
            : base(wtdp) { }

        /// <summary>
        /// A toolNr of 0, which the one-argument constructor also leaves, is formatted into the
        /// query as ToolNr = 0.
        /// </summary>
        public ToolPartList(WTDataProvider wtdp = null, int toolNr = 0) : base(wtdp)
        {
            this.toolNr = toolNr;
        }
        protected override string GetQuery()
        {
            const string qs =
                "SELECT ToolParts.*, Parts.MID, Parts.Descript, Parts.Namegiving, Parts.Cutter "
              + "FROM Parts INNER JOIN ToolParts ON ToolParts.PartID = Parts.ID "
              + "WHERE ToolParts.ToolNr = {0} "
              + "AND AddOn = 0  AND MeasurePoint = 0 "
              + "ORDER BY ToolNr, Pos;";

            // toolNr is an int, so the formatted text holds only its digits.
            return string.Format(qs, toolNr);
        }
        /// <summary>
        /// The meta data is switched to ToolPartBase, so the base loader maps only the base
        /// columns; the joined Parts columns are then set by hand. Part gets only ID, NameGiving
        /// and Cutter and no data provider, which is enough for IsInsert without a further query;
        /// its other fields stay at their defaults.
        /// </summary>
        protected override void LoadDataRow(DataRow dr, WTDataBound entity, bool strictMode = true)
        {
            entity.DBMeta = GetDBMeta(typeof(ToolPartBase));
            base.LoadDataRow(dr, (ToolPartBase)entity);
            ((ToolPart)entity).MID = dr.Field<string>("MID");
            ((ToolPart)entity).Descript = dr.Field<string>("Descript");
            ((ToolPart)entity).Part = new PartData(id: dr.Field<int>("PartID"))
                {
                    NameGiving = dr.Field<bool>("Namegiving"),
                    Cutter = dr.Field<bool>("Cutter")
                };
        }
    }

    /// <summary>
    /// Loads every tool part of each tool that shares at least one part with the master tool,
    /// including the master's own parts.
    /// </summary>
    public class UsedToolPartList : WTDataBoundList<ToolPart>
    {
        private readonly int masterToolNr;
        public UsedToolPartList(WTDataProvider wtdp, int masterToolNr) : base(wtdp)
        {
            this.masterToolNr = masterToolNr;
        }
        protected override string GetQuery()
        {
            // tp3 picks the master's parts, tp2 finds all tool rows using any of them, and tp1
            // returns every part row of those tools. DISTINCT removes the repeats that arise when
            // two tools share several parts. Example: master 5 uses part 10, and tool 8 uses parts
            // 10 and 11, so tool 8's rows for 10 and 11 are returned along with tool 5's rows.
            // Add-ons and measure points are filtered on tp1's part.
            const string qs =
                 @"SELECT DISTINCT tp1.*, Parts.AddOn, Parts.MeasurePoint, Parts.Namegiving, Parts.Cutter "
                + "FROM(((Parts INNER JOIN ToolParts AS tp1 ON tp1.PartID = Parts.ID) "
                + "INNER JOIN ToolParts AS tp2 ON tp2.ToolNr = tp1.ToolNr) "
                + "INNER JOIN ToolParts AS tp3 ON tp3.PartID = tp2.PartID) "
                + "WHERE Parts.AddOn = 0 AND Parts.MeasurePoint = 0 AND tp3.ToolNr = {0} "
                + "ORDER BY tp1.ToolNr, tp1.Pos;";
            return string.Format(qs, masterToolNr);
        }

        /// <summary>
        /// Same base mapping as ToolPartList. Here AddOn is set and Part also carries MeasurePoint,
        /// but MID and Descript are not read.
        /// </summary>
        protected override void LoadDataRow(DataRow dr, WTDataBound entity, bool strictMode = true)
        {
            entity.DBMeta = GetDBMeta(typeof(ToolPartBase));
            base.LoadDataRow(dr, (ToolPartBase)entity);
            ((ToolPart)entity).AddOn = dr.Field<bool>("AddOn");
            ((ToolPart)entity).Part = new PartData(id: dr.Field<int>("PartID"))
                {
                    NameGiving = dr.Field<bool>("Namegiving"),
                    Cutter = dr.Field<bool>("Cutter"),
                    MeasurePoint = dr.Field<bool>("MeasurePoint")
                };
        }
    }
    /// <summary>
    /// The name is held in the column TypeOfCut of the table of the same name.
    /// </summary>
    [DBTable("TypeOfCut", "ID", KeyName = "Nr")]
    public class TypeOfCut : WTEntity
    {
        public TypeOfCut() : base() { }
        public TypeOfCut(WTDataProvider _wtdp, long _activeNr) : base(_wtdp, _activeNr) { }

        [DBFieldString(DBFieldName = "TypeOfCut")]
        public string Name { get; set; }
        public override string ToString()
        {
            return string.Format("TypeOfCut instance: Nr={0}, Name='{1}'", Nr, Name);
        }

        public override void FillDataFromSource(DataRow dr)
        {
            // Only the TypeOfCut column is read; Nr keeps whatever value it already had.
            Name = WTDataProvider.GetFieldValue<string>(dr, "TypeOfCut");
        }
    }

    public class TypeOfCuts : EntitiesList<TypeOfCut>
    {
        public TypeOfCuts(WTDataProvider wtdp) : base(wtdp) { }

        protected override string GetQuery()
        {
            // All rows, ordered by Nr.
            return "SELECT * FROM TypeOfCut ORDER BY Nr;";
        }
    }
    /// <summary>
    /// A workstation is looked up by name within a site; SiteNr defaults to the current site.
    /// </summary>
    [DBTable("Workstations", "ID", KeyName = "WorkstationId")]
    public class Workstation : WTDataBoundWithNumNoAutoKey
    {
        [DBFieldInt(Autonumber = true)]
        public int WorkstationId { get; set; }

        private int _SiteNr;
        [DBFieldInt(DefaultValue = 1)]
        public int SiteNr
        {
            get { return _SiteNr; }
            set
            {
                // Raises OnPropertyChanged only when the value differs; Name and Comment follow
                // the same rule.
                if (value != _SiteNr)
                {
                    _SiteNr = value;
                    OnPropertyChanged("SiteNr");
                }
            }
        }

        private string _Name;
        [DBFieldString]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (value != _Name)
                {
                    _Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string _Comment;
        [DBFieldString]
        public string Comment
        {
            get { return _Comment; }
            set
            {
                if (value != _Comment)
                {
                    _Comment = value;
                    OnPropertyChanged("Comment");
                }
            }
        }

        public override string ToString()
        {
            return string.Format("{0} instance: WorkstationId={1}, SiteNr={2}, Name='{3}', Comment='{4}'",
                GetType().Name, WorkstationId, SiteNr, Name, Comment);
        }

        public Workstation() : this(null, 0) { }

        /// <summary>
        /// int.MaxValue means the current site, read from Site.CurrentNr at construction.
        /// </summary>
        public Workstation(WTDataProvider _wtdp = null, int wsId = 0, int siteNr = int.MaxValue)
            : base(_wtdp)
        {
            WorkstationId = wsId;
            SiteNr = siteNr == int.MaxValue ? Site.CurrentNr : siteNr;
        }

        public const string NewGenericNamePrefix = "PC-";

        public static Workstation GetNewInstance(Workstation sourceWorkstation = null, bool generateNewName = true, int siteNr = int.MaxValue)
        {
            // The instance is not inserted and has no data provider; only Comment is copied from
            // the source. The name takes the highest generic index plus one, with at least three
            // digits: a last index of 7 gives "PC-008", and 999 gives "PC-1000".
            Workstation ws = new Workstation()
            {
                Name = generateNewName ? string.Format("{0}{1:000}", NewGenericNamePrefix, GetLastGenericWSIndex() + 1) : null,
                Comment = sourceWorkstation == null ? null : sourceWorkstation.Comment,
                SiteNr = siteNr == int.MaxValue ? Site.CurrentNr : siteNr
            };
            return ws;
        }

        public static Workstation GetWorkstationByName(WTDataProvider wtdp, string workstationName, int SiteNr)
        {
            using (WTDataSet wds = wtdp.OpenDataset("SELECT WorkstationId, [Name], Comment, SiteNr FROM Workstations WHERE [Name] = @Name AND SiteNr = @SiteNr",
                    new string[] { "@Name", "@SiteNr" }, new object[] { workstationName, SiteNr }))
            {
                // No match gives null. Otherwise the id comes from the first row, and the rest of
                // that row fills the fields.
                if (wds.IsEmpty())
                    return null;
                Workstation ws = new Workstation(wtdp, wds.GetFieldValue<int>("WorkstationId"));
                ws.FillDataFromSource(wds.DefaultTable.Rows[0]);
                return ws;
            }
        }

        public static Workstation GetCurrentWorkstation(int SiteNr)
        {
            WTDataProvider wtdp = WTDataProvider.GetDefaultInstance();
            Workstation ws = GetWorkstationByName(wtdp, CurrentWorkstationName, SiteNr);
            // When the current name has no workstation on that site yet, one is created with the
            // default provider and inserted at once, so later calls find it.
            if (ws == null || ws.WorkstationId == 0)
            {
                ws = new Workstation(wtdp, siteNr: SiteNr) { Name = CurrentWorkstationName };
                ws.DBInsert();
            }
            return ws;
        }

        /// <summary>
        /// Computed once per process and kept; later changes to local settings or to the logged-on
        /// user are not seen.
        /// </summary>
        private static string _CurrentWorkstationName = null;
        public static string CurrentWorkstationName
        {
            get
            {
                if (_CurrentWorkstationName == null)
                    _CurrentWorkstationName = GetCurrentWorkstationName();
                return _CurrentWorkstationName;
            }
        }

        public static string GetCurrentWorkstationName()
        {
            // The setting is trimmed and upper-cased, so the placeholder matches in any letter
            // case. An empty setting falls back to the computer name, which is not upper-cased;
            // the placeholder is replaced by the application user's name, upper-cased.
            string name = LocalSettings.GetInstance().WorkstationName.Trim().ToUpper();
            if (name.Length == 0)
                name = System.Windows.Forms.SystemInformation.ComputerName;
            else
                if (name == "%WTUSERNAME%")
                name = WTTechApplication.appUser.Name.Trim().ToUpper();
            return name;
        }

        public static int GetLastGenericWSIndex()
        {
            int index = 0;
            // The query text comes from the provider's dialect for the prefix. If no row comes
            // back, the index stays 0, so the first generic name is PC-001.
            DataTable dt = WTDataBound.GetWTDataProvider().OpenDataTable(
                WTDataBound.GetWTDataProvider().GetQuery.S_LastGenericWSIndex(NewGenericNamePrefix));
            if (dt.Rows.Count > 0)
                index = WTDataProvider.GetFieldValue<int>(dt.Rows[0], "WSCounter");
            return index;
        }

        public static bool HasPorts(object intWorkstationId)
        {
            // True when at least one NC port row belongs to the id; TOP 1 stops at the first
            // match.
            return WTDataBound.GetWTDataProvider().OpenDataTable(
                "SELECT TOP 1 Nr FROM NCPorts WHERE WorkstationId = {0}", intWorkstationId).Rows.Count > 0;
        }
    }

    public class WorkstationsList : WTDataBoundList<Workstation>
    {
        public WorkstationsList(WTDataProvider wtdp) : base(wtdp) { }

        public override void DefaultSort()
        {
            SortByName();
        }

        public void SortByName()
        {
            // Null names sort as the empty string, so they come first.
            Sort((e1, e2) => (e1.Name ?? "").CompareTo(e2.Name ?? ""));
        }
    }

    public class WorkstationsBySiteList : WorkstationsList
    {
        private readonly int SiteNr;
        public WorkstationsBySiteList(WTDataProvider wtdp, int siteNr = int.MaxValue) : base(wtdp)
        {
            SiteNr = siteNr;
        }

        protected override string GetQuery()
        {
            // int.MaxValue selects the current site's condition from Site; any other value filters
            // on that SiteNr.
            string whereClause = SiteNr == int.MaxValue ? Site.CurrentSiteSQLWhere(false) : "SiteNr=" + SiteNr;
            // Selects the key column first, then the remaining fields, ordered by the key.
            return string.Format("SELECT {0}, {1} FROM {2} WHERE {3} ORDER BY {0};", ItemKeyName, ItemDBMeta.GetFieldsAsString("", false, true), ItemTableName, whereClause);
        }
    }
    /// <summary>
    /// Version record of the database. The select and update commands use no key, so they read the
    /// table as a whole and the update sets every row.
    /// </summary>
    [DBTable("WTData", "ID", KeyName = "MainVersion")]
    public class WTData : WTDataBound, IUpdatableFromCat
    {
        public WTData(WTDataProvider wtdp = null) : base(wtdp) { }

        [DBFieldInt]
        public int MainVersion { get; set; }
        [DBFieldInt]
        public int Version { get; set; }

        protected override DbCommand SelectCommand
        {
            get { return WTDP.GetCommand(string.Format("SELECT MainVersion, Version FROM {0};", TableName)); }
        }

        protected override DbCommand UpdateCommand
        {
            // The ? placeholders are positional, so their parameters must be supplied in the order
            // MainVersion, then Version.
            get { return WTDP.GetCommand(string.Format("UPDATE {0} SET MainVersion=?, Version=?;", TableName)); }
        }

        public void SetVer(int mainVer, int ver)
        {
            MainVersion = mainVer;
            this.Version = ver;
        }

        private float VersionAsSingle
        {
            // Joins the two numbers with the current culture's currency decimal separator and
            // parses the result in that culture; e.g. 3 and 12 give 3.12.
            get { return Convert.ToSingle(MainVersion.ToString() + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator + Version.ToString()); }
        }
        public override string ToString()
        {
            return string.Format("{0}: v{1}.{2}", GetType().Name, MainVersion, Version);
        }
        /// <summary>
        /// Left empty because the select has no parameters.
        /// </summary>
        protected override void AssignValuesToSelectParameters()
        {
        }

        public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
        {
            // keyvalue is not used, because the row is read without a key.
            return new WTData(wtdp);
        }

        public void FillDataFromCatalog(DataRow dr)
        {
            // Catalog fill and replace do the same thing: both overwrite Version and MainVersion
            // from the row.
            ReplaceDataFromCatalog(dr);
        }

        public void ReplaceDataFromCatalog(DataRow dr)
        {
            Version = WTDataProvider.GetFieldValue<int>(dr, "Version");
            MainVersion = WTDataProvider.GetFieldValue<int>(dr, "MainVersion");
        }
    }
    /// <summary>
    /// Reads the same two version columns from the table LanriNor.
    /// </summary>
    [DBTable("LanriNor", "ID", KeyName = "MainVersion")]
    public class LanriNorWTData : WTData
    {
        public LanriNorWTData(WTDataProvider wtdp) : base(wtdp) { }
    }
    /// <summary>
    /// Base of entities keyed on a long Nr; the key column name comes from each subclass's DBTable
    /// KeyName.
    /// </summary>
    [DBTable("", "ID", KeyName = "ID")]
    public abstract class WTEntity : WTDataBound, IKey
    {
        private long _Nr;

        [DBFieldLong("Nr", Selectable = false, Copyable = false)]
        public virtual long Nr
        {
            get { return _Nr; }
            set { _Nr = value; }
        }

        public int NrAsInt
        {
            // Convert.ToInt32 throws OverflowException when Nr lies outside the int range.
            get { return Convert.ToInt32(Nr); }
            set { Nr = value; }
        }

        protected WTEntity(WTDataProvider _wtdp = null, long activeNr = 0)
            : base(_wtdp)
        {
            this.Nr = activeNr;
        }

        public virtual void FillData(long nr, bool beQuiet)
        {
            // Sets the key first, so FillData reads that record.
            this.Nr = nr;
            FillData(beQuiet);
        }
        protected override string GetSelectAllQuery()
        {
            // Selects the key first, then the fields, ordered by the key.
            return string.Format("SELECT {2}, {0} FROM {1} ORDER BY {2};", DBMeta.GetFieldsAsString("", false, false), TableName, KeyName);
        }

        public virtual bool RecordExists(int nr)
        {
            // nr is formatted into the query text; the result only tells whether a matching row
            // exists.
            return WTDP.ScalarExists(string.Format("SELECT TOP 1 {0} FROM {1} WHERE {0}={2};", KeyName, TableName, nr));
        }

        public static bool RecordExists<T>(int nr)
        {
            WTDataBoundMetaDescriptor md = GetDBMeta<T>();
            // Reads the table and key from T's meta data and uses the static provider, so no
            // instance is needed.
            return WTDataProvider.WTDP.ScalarExists(string.Format("SELECT TOP 1 {0} FROM {1} WHERE {0}={2};", md.KeyName, md.TableName, nr));
        }

        public int GetFirstNr()
        {
            return GetFirstNr(WTDP, TableName, KeyName);
        }

        public static int GetFirstNr(WTDataProvider wtdp, string tableName, string keyName = "Nr")
        {
            // TOP 1 without ORDER BY returns whichever row the database yields first, which need
            // not be the smallest key.
            return GetSomeNr(wtdp, "TOP 1 {0}", tableName, keyName);
        }

        public int GetMinNr()
        {
            return GetMinNr(WTDP, TableName, KeyName);
        }

        public static int GetMinNr(WTDataProvider wtdp, string tableName, string keyName = "Nr")
        {
            return GetSomeNr(wtdp, "MIN({0})", tableName, keyName);
        }

        public int GetMaxNr(bool catchIfNoRecords = true)
        {
            return GetMaxNr(WTDP, TableName, KeyName, catchIfNoRecords);
        }

        public static int GetMaxNr(WTDataProvider wtdp, string tableName, string keyName = "Nr", bool catchIfNoRecords = true)
        {
            try
            {
                // When WTRecordNotFoundException is raised, catchIfNoRecords turns it into 0, so
                // GetNextNr then returns 1; otherwise the exception goes to the caller.
                return GetSomeNr(wtdp, "MAX({0})", tableName, keyName);
            }
            catch (WTRecordNotFoundException)
            {
                if (catchIfNoRecords)
                    return 0;
                throw;
            }
        }

        public int GetNextNr()
        {
            // E.g. a highest Nr of 41 gives 42.
            return GetMaxNr() + 1;
        }
        
        private static int GetSomeNr(WTDataProvider wtdp, string selectString, string tableName, string keyName = "Nr")
        {
            // Formats in two steps: "MAX({0})" with key Nr becomes "MAX(Nr)", then "SELECT MAX(Nr)
            // FROM Tools;".
            selectString = string.Format(selectString, keyName);
            return GetKey(wtdp, string.Format("SELECT {0} FROM {1};", selectString, tableName));
        }

        public override int DBInsert()  // for entities the 'Nr' is assigned as PK value - shoud be reread or recalculated again after insert.
        {
            int res, newNr = 0;
            // Parameters are assigned before a connection is taken.
            AssignValuesToInsertParameters();
            var conn = WTDP.GetConnection();
            // The insert and the key read share one connection and transaction, so the key read
            // sees the new row.
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                res = WTDP.ExecuteNonQuery(InsertCommand, conn, trans);
                // Changed stays set only when no row was affected; one inserted row clears it.
                Changed &= res == 0;
                newNr = GetLastKey(true, conn, trans, true);   // Nr is a regular field, so no autokey should be asked
            }
            catch (Exception)
            {
                try { trans.Rollback(); }
                catch (InvalidOperationException) { } // may be already rolled back if the exception ocured with the connection
                throw;
            }
            finally
            {
                // Runs on both success and failure, handing the connection back to the provider.
                WTDP.ReleaseConnection(conn);
            }
            // Nr changes only after the insert has succeeded; on failure it keeps its old value.
            Nr = newNr;
            return res;
        }

        protected override void AssignValuesToDeleteParameters()
        {
            // The key name is turned into the delete parameter's name, and that parameter gets Nr.
            DeleteCommand.Parameters[WTDataBoundMetaDescriptor.FieldNameToParamName(KeyName)].Value = this.Nr;
        }
        public override string ToString()
        {
            return string.Format("{0}: Nr={1}", GetType().Name, Nr);
        }
    }

    /// <summary>
    /// Entities of this type can only be read: each write method throws InvalidOperationException
    /// naming the type.
    /// </summary>
    public class WTReadOnlyEntity : WTEntity
    {
        protected WTReadOnlyEntity() : base() { }
        public WTReadOnlyEntity(WTDataProvider wtdp = null, long activeNr = 0) : base(wtdp, activeNr) { }

        public override int DBInsert()
        {
            throw new InvalidOperationException(String.Format("Disallowed to use DBInsert for {0}", GetType()));
        }

        public override int DBUpdate()
        {
            throw new InvalidOperationException(String.Format("Disallowed to use DBUpdate for {0}", GetType()));
        }

        public override int DBDelete()
        {
            throw new InvalidOperationException(String.Format("Disallowed to use DBDelete for {0}", GetType()));
        }
    }

    /// <summary>
    /// Exception for database non-successful operations (Get*, Set*, Update, etc.)
    /// </summary>
    public class WTEntityException : WTException
    {
        public WTEntityException() : base("WTEntity processing error.") { }
        public WTEntityException(string msg) : base(msg) { }
        public WTEntityException(string message, params object[] args) : base(message, args) { }
        public WTEntityException(string msg, Exception innerException) : base(msg, innerException) { }
    }
}
