/*
 * Defines the Part entity: its mapped columns, its insert, update and delete behaviour, and its
 * per-site SitePart records, which hold stock and availability for each site. SiteParts is a
 * lazily loaded list that reloads whenever its PartID differs from ID, and GetSitePart,
 * CreateNewSitePart and CurrentSitePart all read through it. Stock and availability can be rebuilt
 * from the Actions history: GetStockValuesFromHistory sums those rows per site,
 * AreStockValuesCorrupted compares the sums with the loaded SiteParts, and FixStockValues writes
 * them back. Other members fill fields from catalog rows, apply cached defaults and build a
 * per-site booking overview that includes an all-sites total row.
 */
using System.Data.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using GalviDex.Base;

namespace GalviDex.Platform.WTEntities {
    /// <summary>
    /// These attributes map the class to table Parts, keyed on column ID. They also declare a child
    /// relation to CustomData through PartId, with DeleteChild set.
    /// </summary>
    [ChildRelation("CustomData", "PartId", false, DeleteChild = true)]
    [DBTable("Parts", "ID", KeyName = "ID")]
    public class Part : ToolAndPartBase, IUpdatableFromCat, IHasOwner, ITempSettingBound, ISettingBound, IAppUserSelectionBound {
        /// <summary>
        /// The new modifier hides an inherited member of the same name. Code that reaches it
        /// through the base type still gets the base member.
        /// </summary>
        new private readonly AppUserSelections AUS = AppUserSelections.GetInstance();

        private float _ZMin;
        [DBFieldFloat]
        public float ZMin {
            get => _ZMin;
            set => SetField( ref _ZMin, value, nameof( ZMin ) );
        }

        private string _MID;
        [DBFieldString]
        public string MID {
            get => _MID;
            set => SetField( ref _MID, value, nameof( MID ) );
        }

        private string _Adapt;
        [DBFieldString( DefaultValue = null )]
        public string Adapt {
            get => _Adapt;
            set => SetField( ref _Adapt, value, nameof( Adapt ) );
        }

        private string _UID;
        [DBFieldString( DefaultValue = null )]
        public string UID {
            get => _UID;
            set => SetField( ref _UID, value, nameof( UID ) );
        }

        private int? _UNr;
        [DBFieldInt( DefaultValue = null )]
        public int? UNr {
            get => _UNr;
            set => SetField( ref _UNr, value, nameof( UNr ) );
        }

        private bool _Cutter;
        [DBFieldBool]
        public bool Cutter {
            get => _Cutter;
            set => SetField( ref _Cutter, value, nameof( Cutter ) );
        }

        [DBFieldDateTime( DefaultValue = null )]
        public DateTime? UMDate { get; set; }

        [DBFieldString( DefaultValue = null )]
        public string USign { get; set; }

        private short _OwnerNr;
        [DBFieldShort( DefaultValue = null )]
        public short OwnerNr {
            get => _OwnerNr;
            set => SetField( ref _OwnerNr, value, nameof( OwnerNr ) );
        }

        private bool _MeasurePoint;
        [DBFieldBool]
        public bool MeasurePoint {
            get => _MeasurePoint;
            set => SetField( ref _MeasurePoint, value, nameof( MeasurePoint ) );
        }

        private float? _SpinArc;
        [DBFieldFloat( DefaultValue = null )]
        public float? SpinArc {
            get => _SpinArc;
            set => SetField( ref _SpinArc, value, nameof( SpinArc ) );
        }

        private short? _SpinDir;
        /// <summary>
        /// The declared default is 1, not null, although the property is nullable.
        /// </summary>
        [DBFieldShort( DefaultValue = ( short )1 )]
        public short? SpinDir {
            get => _SpinDir;
            set => SetField( ref _SpinDir, value, nameof( SpinDir ) );
        }

        private float? _NeckDia;
        [DBFieldFloat( DefaultValue = null )]
        public float? NeckDia {
            get => _NeckDia;
            set => SetField( ref _NeckDia, value, nameof( NeckDia ) );
        }

        private float? _UseLength;
        [DBFieldFloat( DefaultValue = null )]
        public float? UseLength {
            get => _UseLength;
            set => SetField( ref _UseLength, value, nameof( UseLength ) );
        }

        private string _InfoLink1;
        [DBFieldString( DefaultValue = null )]
        public virtual string InfoLink1 {
            get => _InfoLink1;
            set => SetField( ref _InfoLink1, value, nameof( InfoLink1 ) );
        }

        private string _InfoLink2;
        [DBFieldString( DefaultValue = null )]
        public virtual string InfoLink2 {
            get => _InfoLink2;
            set => SetField( ref _InfoLink2, value, nameof( InfoLink2 ) );
        }

        private string _InfoLink3;
        [DBFieldString( DefaultValue = null )]
        public virtual string InfoLink3 {
            get => _InfoLink3;
            set => SetField( ref _InfoLink3, value, nameof( InfoLink3 ) );
        }

        private short _WearPart;
        [DBFieldShort( DefaultValue = ( short )0 )]
        public short WearPart {
            get => _WearPart;
            set => SetField( ref _WearPart, value, nameof( WearPart ) );
        }

        private short? _PackageSize;
        /// <summary>
        /// The declared default is 1, not null, although the property is nullable.
        /// </summary>
        [DBFieldShort( DefaultValue = ( short )1 )]
        public short? PackageSize {
            get => _PackageSize;
            set => SetField( ref _PackageSize, value, nameof( PackageSize ) );
        }

        private bool _IsUnique;
        [DBFieldBool( DefaultValue = false )]
        public bool IsUnique {
            get => _IsUnique;
            set => SetField( ref _IsUnique, value, nameof( IsUnique ) );
        }

        private float? _YInfluence;
        [DBFieldFloat( DefaultValue = null )]
        public float? YInfluence {
            get => _YInfluence;
            set => SetField( ref _YInfluence, value, nameof( YInfluence ) );
        }

        private short? _ArcInfluenceX;
        [DBFieldShort( DefaultValue = null )]
        public short? ArcInfluenceX {
            get => _ArcInfluenceX;
            set => SetField( ref _ArcInfluenceX, value, nameof( ArcInfluenceX ) );
        }

        private short? _ArcInfluenceZ;
        [DBFieldShort( DefaultValue = null )]
        public short? ArcInfluenceZ {
            get => _ArcInfluenceZ;
            set => SetField( ref _ArcInfluenceZ, value, nameof( ArcInfluenceZ ) );
        }

        private short? _MasksSubNr;
        [DBFieldShort( DefaultValue = null )]
        public virtual short? MasksSubNr {
            get => _MasksSubNr;
            set => SetField( ref _MasksSubNr, value, nameof( MasksSubNr ) );
        }

        string _InfoLink;
        [DBFieldString( DefaultValue = null )]
        public string InfoLink {
            get => _InfoLink;
            set => SetField( ref _InfoLink, value, nameof( InfoLink ) );
        }

        private int? _UClass;
        [DBFieldInt( DefaultValue = null )]
        public int? UClass {
            get => _UClass;
            set => SetField( ref _UClass, value, nameof( UClass ) );
        }

        private int _GroupID;
        [DBFieldInt( DefaultValue = null )]
        public int GroupID {
            get => _GroupID;
            set => SetField( ref _GroupID, value, nameof( GroupID ) );
        }

        private int? _PartPicID;
        [DBFieldInt( DefaultValue = null )]
        public virtual int? PartPicID {
            get => _PartPicID;
            set => SetField( ref _PartPicID, value, nameof( PartPicID ) );
        }

        /// <summary>
        /// Nr and ID are both marked Copyable = false, unlike the other mapped fields.
        /// </summary>
        [DBFieldLong( Copyable = false )]
        public override long Nr {
            get => base.Nr;
            set => base.Nr = value;
        }

        [DBFieldInt( Copyable = false )]
        public int ID { get; set; }

        /// <summary>
        /// Cut data rows of a part are parented by the database ID, not by Nr.
        /// </summary>
        protected override int CutDataListParentValue => ID;

        /// <summary>
        /// Fills every insert parameter from the current values, then sets the ID parameter back to
        /// null. This overrides whatever the ID property held.
        /// </summary>
        protected override void AssignValuesToInsertParameters() {
            AssignValuesToCommandParameters( InsertCommand );
            AssignValueToCommandParameter( InsertCommand, "ID", null );
        }

        /// <summary>
        /// The owner keys are repaired before the parameters are filled, so the corrected keys go
        /// into the INSERT. Any failure is wrapped with this part's ToString text, and the
        /// connection is released in the finally block on both success and failure.
        /// </summary>
        public override int DBInsert() {
            DbConnection cn = WTDP.GetConnection();
            try {
                if( ! FKOwner.AreOwnerKeysConsistent( this ) ) {
                    // The keys are reassigned under the master owner number from the user
                    // settings.
                    FKOwner.SetNewKeys( this,
                        AppUserSettings.GetInstance().MasterOwnerNr
                    );
                }
                AssignValuesToInsertParameters();
                return WTDP.ExecuteNonQuery( InsertCommand, cn );
            } catch( Exception ex ) {
                throw new WTDataBoundException( string.Format( "DBInsert transaction failed for {0}", this ), ex );
            } finally { WTDP.ReleaseConnection( cn ); }
        }

        /// <summary>
        /// The base row is saved first, then the current site part. Under WTPlus, CurrentSitePartAD
        /// returns a fresh SitePartAD copy, so that copy is what gets saved.
        /// </summary>
        public override int DBUpdate() {
            var ret = base.DBUpdate();
            var cursp = CurrentSitePartAD;
            if( cursp != null ) {
                cursp.DBUpdate();
            }
            return ret;
        }

        /// <summary>
        /// The current site part is looked up after the base delete and then removed from the
        /// in-memory SiteParts list.
        /// </summary>
        public override int DBDelete() {
            var ret = base.DBDelete();
            var cursp = CurrentSitePart;
            if( cursp != null ) {
                SiteParts.Remove( cursp );
            }
            return ret;
        }

        protected override void AssignValuesToDeleteParameters() {
            // The key parameter name is derived from KeyName, which is "ID" by the DBTable
            // attribute.
            DeleteCommand.Parameters[WTDataBoundMetaDescriptor.FieldNameToParamName(KeyName)].Value = ID;
        }

        /// <summary>
        /// Site parts of the current instance of Part.
        /// </summary>
        /// <value>Initialized on demand.</value>
        public SitePartsList SiteParts {
            // On first access the list is created and marked stale, so the ID check below loads it
            // for this part. Later accesses reload only when ID has changed, for example after an
            // insert assigns a new ID.
            get {
                // first initialization
                if( _SiteParts == null ) {
                    _SiteParts = new SitePartsList( WTDP );
                    // InvalidateSiteParts reads SiteParts again, but the field is already set, so
                    // the recursion stops at the second level.
                    InvalidateSiteParts();
                }
                // verify that SiteParts is not out of date
                if( ID != _SiteParts.PartID ) {
                    _SiteParts.Load( ID );
                }
                return _SiteParts;
            }
        }

        private SitePartsList _SiteParts;

        private void InvalidateSiteParts() {
            // ID + 1 can never equal ID, so the next SiteParts access always calls Load(ID) and
            // rereads the rows from the database.
            SiteParts.PartID = ID + 1; //any invalid value will work
        }

        /// <summary>
        /// SitePart of this part for a specified Site (create new, if it does not exist).
        /// </summary>
        /// <param name="originalSitePart">May be null</param>
        public SitePart CreateNewSitePart(SitePart originalSitePart = null, int siteNr = int.MaxValue) {
            // With no original, the site part comes from GetSitePart with creation on, which
            // creates an empty one when the site has none. With an original, that object itself is
            // reused.
            SitePart sp = originalSitePart ?? GetSitePart( siteNr, createNewInstanceIfMissing: true );
            if( originalSitePart != null ) {
                // The original is prepared for copying before its PartID and SiteNr are replaced.
                sp.PrepareThisForCopy();
            }
            sp.PartID = this.ID;
            // int.MaxValue is the sentinel for "current site"; any other number is taken as given.
            sp.SiteNr = siteNr == int.MaxValue ? Site.CurrentNr : siteNr;
            if (originalSitePart != null) {
                // A copy is marked PSUsed and saved through SiteParts.DBAdd. A looked-up or new
                // part is saved with DBUpdateOrInsert instead.
                sp.PSUsed = true;
                SiteParts.DBAdd( sp );
            } else {
                sp.DBUpdateOrInsert();
            }
            return sp;
        }

        /// <summary>
        /// SitePart of this part for a specified Site.
        /// </summary>
        /// <param name="createNewInstanceIfMissing">If true then create a new SitePart object if it does not exist.</param>
        /// <param name="getFirstSuitableIfMissing">If this is requested SitePart is not found, then return first suitable SitePart. </param>
        /// <returns>May be null if the SitePart is not found and no fallback applies.</returns>
        public SitePart GetSitePart(int siteNr = int.MaxValue, bool createNewInstanceIfMissing = false, bool getFirstSuitableIfMissing = false) {
            // The default int.MaxValue means the current site, as in CreateNewSitePart.
            if( siteNr == int.MaxValue ) {
                siteNr = Site.CurrentNr;
            }
            try {
                // First throws InvalidOperationException when no entry has this SiteNr. The catch
                // below handles that case as "missing".
                SitePart sp = SiteParts.First( sitePart => sitePart.SiteNr == siteNr );
                // A found site part has DBUpdate called on it before it is returned. Every lookup,
                // including each read of CurrentSitePart, therefore goes through this call.
                sp.DBUpdate();
                return sp;
            } catch( InvalidOperationException ) {
                if( createNewInstanceIfMissing ) {
                    // The new SitePart is built for this site and this part's ID, updated, and
                    // added to the in-memory list.
                    SitePart sp = new SitePart( WTDP, siteNr, this.ID, true );
                    sp.DBUpdate();
                    SiteParts.Add( sp );
                    return sp;
                } else {
                    if( getFirstSuitableIfMissing && SiteParts.Count > 0 ) {
                        // The fallback is the first entry in list order, which can belong to any
                        // site.
                        return SiteParts[0];
                    } else {
                        return null;
                    }
                }
            }
        }

        public void UpdateSiteParts(SitePart sp) {
            // An entry matches when both PartID and SiteNr equal those of sp. A match is replaced
            // by sp, otherwise sp is appended. The database is not written.
            int indexOfInitialSP = SiteParts.FindIndex(0, SiteParts.Count,
                el => el.PartID == sp.PartID && el.SiteNr == sp.SiteNr);
            if(indexOfInitialSP > -1) {
                SiteParts[indexOfInitialSP] = sp;
            } else {
                SiteParts.Add( sp );
            }
        }

        /// <summary>
        /// Returns null when this part has no site part for Site.CurrentNr. No fallback and no
        /// creation are requested.
        /// </summary>
        public SitePart CurrentSitePart => GetSitePart( getFirstSuitableIfMissing: false, createNewInstanceIfMissing: false );

        /// <summary>
        /// Gets AD version of current site part if OBRETIX+. Else return the current site part.
        /// </summary>
        public SitePart CurrentSitePartAD {
            get {
                // Each read of CurrentSitePart runs a new lookup, so this getter can run
                // GetSitePart up to three times.
                if (CurrentSitePart == null) {
                    return null;
                }
                if (!AppSettings.GetInstance().WTPlus) {
                    return CurrentSitePart;
                } else {
                    // Under WTPlus a new SitePartAD is copied from the current site part on every
                    // access. Changes made to the returned object do not reach the SiteParts list.
                    SitePartAD currentSitePartAD = new SitePartAD(WTDP);
                    currentSitePartAD.CopyFrom(CurrentSitePart, true, false, true);
                    return currentSitePartAD;
                }
            }
        }

        public bool Preferred {
            // Reads false when there is no current site part. The setter does nothing in that case
            // and does not save the change.
            get => CurrentSitePart?.Preferred ?? false;
            set {
                var sp = CurrentSitePart;
                if( sp != null ) {
                    sp.Preferred = value;
                }
            }
        }

        public IEnumerable<BookingInfo> GetSitePartsDataSource() {
            // Every site is listed through the LEFT JOIN, even sites with no SiteParts row for
            // this part. Ordered is the sum of Debit over active purchase actions for this part,
            // grouped per site. The part ID is bound twice because the query uses two separate
            // parameters.
            DataTable dt = WTDP.OpenDataTable(
    @"SELECT Sites.Name AS SiteName, Stock, Available, Ordered, Sites.Nr AS SiteNr
FROM Sites LEFT JOIN (SELECT SiteParts.SiteNr, Stock, Available, Deb.Ordered AS Ordered FROM SiteParts LEFT JOIN
	(SELECT SUM(Actions.Debit) AS Ordered, SiteNr, PartId FROM (Actions INNER JOIN Accounts ON Actions.AccountNrFrom=Accounts.Nr)
	 INNER JOIN Commissions ON Commissions.Nr = Actions.CommissionNr
	 WHERE ActionTypeNr=@ActionTypeNr AND Actions.PartId=@PartId1 AND Actions.State=@ActionState GROUP BY SiteNr, PartId) AS Deb
ON SiteParts.PartId=Deb.PartId AND SiteParts.SiteNr=Deb.SiteNr WHERE SiteParts.PartId=@PartId2) AS sp ON sp.SiteNr=Sites.Nr;",
                new string[] { "@ActionTypeNr", "@PartId1", "@ActionState", "@PartId2" },
                new object[] { WTActionTypes.Purchase, this.ID, WTActionStates.Active, this.ID }
            );
            // Null columns from the outer joins become 0. Ordered is read as an object and
            // converted, so whatever numeric type the SUM yields becomes an int. The list is
            // sorted by site name before sort orders are assigned.
            List<BookingInfo> sites = dt.AsEnumerable()
            .Select( dr => new BookingInfo {
                SiteName = dr.Field<string>( "SiteName" ),
                SiteNr = dr.Field<int>( "SiteNr" ),
                Stock = ( dr["Stock"] is System.DBNull ) ? ( short )0 : dr.Field<short>( "Stock" ),
                Available = ( dr["Available"] is System.DBNull ) ? ( short? )0 : dr.Field<short>( "Available" ),
                Ordered = ( dr["Ordered"] is System.DBNull ) ? 0 : Convert.ToInt32( dr.Field<System.Object>( "Ordered" ) )
            } )
            .OrderBy( bi => bi.SiteName ).ToList();
            // Grouping every row under the constant key 0 produces one group, which becomes the
            // "All sites" total row with SiteNr 0. Convert.ToInt16 throws if a total exceeds the
            // short range. First throws if the table has no rows.
            BookingInfo sumRow = dt.AsEnumerable()
            .GroupBy<DataRow, int>( dr => 0 ) // group to get a single collection of all rows
            .Select( allSites => new BookingInfo {
                SiteName = WTLanguage.GetDefaultInstance().GetCaptionSafe( "OBRETIX", "Part", "AllSites", "All sites" ),
                SiteNr = 0,
                SortOrder = 0,
                Stock = Convert.ToInt16( allSites.Sum( dr => dr["Stock"] is System.DBNull ? 0 : dr.Field<short>( "Stock" ) ) ),
                Available = Convert.ToInt16( allSites.Sum( dr => dr["Available"] is System.DBNull ? 0 : dr.Field<short>( "Available" ) ) ),
                Ordered = allSites.Sum( dr => ( dr["Ordered"] is System.DBNull ) ? 0 : Convert.ToInt32( dr.Field<System.Object>( "Ordered" ) ) )
            } )
            .First();
            int mySite = Site.CurrentNr;
            for( int i = 0; i < sites.Count; i++ ) {
                // The current site gets 1. Every other site gets an even number from its position
                // in name order. With A, B (current) and C, the orders are A=2, B=1, C=6, and with
                // the total row at 0 the output is total, B, A, C.
                sites[i].SortOrder = ( sites[i].SiteNr == mySite ) ? 1 : 2 * ( i + 1 );
            }
            sites.Add( sumRow );
            return sites.OrderBy( bi => bi.SortOrder ).ToList();
        }

        private static bool IsCInbound(DataRow dr, int siteNr) {
            // Feeds the Available figure. Types 4, 5, 8 and 2 always count as incoming; type 9
            // counts as incoming only when its destination is the given site.
            return dr.Field<Int32>( "ActionTypeNr" ).IsOneOf( new int[] { 4, 5, 8, 2 } )
                || dr.Field<Int32>( "ActionTypeNr" ) == 9 && dr.Field<Int32>( "SiteNrTo" ) == siteNr;
        }

        private static bool IsCOutbound(DataRow dr, int siteNr) {
            // Feeds the Available figure. Types 6 and 1 always count as outgoing; type 9 counts as
            // outgoing only when its source is the given site.
            return dr.Field<Int32>( "ActionTypeNr" ).IsOneOf( new int[] { 6, 1 } )
                || dr.Field<Int32>( "ActionTypeNr" ) == 9 && dr.Field<Int32>( "SiteNrFrom" ) == siteNr;
        }

        private static bool IsCDInbound(DataRow dr, int siteNr) {
            // Feeds the Stock figure. This is the same as IsCInbound except that type 2 is not
            // counted.
            return dr.Field<Int32>( "ActionTypeNr" ).IsOneOf( new int[] { 4, 5, 8 } )
                || dr.Field<Int32>( "ActionTypeNr" ) == 9 && dr.Field<Int32>( "SiteNrTo" ) == siteNr;
        }

        private static bool IsCDOutbound(DataRow dr, int siteNr) {
            // Feeds the Stock figure. Types 6 and 11 count as outgoing instead of 6 and 1; type 9
            // is treated as in IsCOutbound.
            return dr.Field<Int32>( "ActionTypeNr" ).IsOneOf( new int[] { 6, 11 } )
                || dr.Field<Int32>( "ActionTypeNr" ) == 9 && dr.Field<Int32>( "SiteNrFrom" ) == siteNr;
        }

        /// <summary>
        /// Get actual values of stock for all sites (siteNr=int.MaxValue) or for one particular site.
        /// </summary>
        /// <returns>
        /// A dictionary automatically initialized for requested site(s) numbers.
        /// If history is empty all stock values are zero.
        /// </returns>
        public static IDictionary<int, ActionInfo> GetStockValuesFromHistory(int partId, int siteNr = int.MaxValue) {
            // In the format arguments, {0} is the part ID and {1} is an optional site filter. {2}
            // through {9} are the action types 9, 1, 6, 2, 4, 5, 8 and 11. Type 9 rows are kept
            // only when the source and destination sites differ. Values are summed per action
            // type, source site and destination site.
            string query = string.Format( "SELECT SUM(Value) AS Val, ActionTypeNr, SiteNrFrom, Accounts.SiteNr AS SiteNrTo FROM "
                + "Accounts INNER JOIN (SELECT Value, ActionTypeNr, AccountNrTo, PartID, SiteNr AS SiteNrFrom FROM (Actions INNER JOIN Accounts ON Actions.AccountNrFrom = Accounts.Nr)) AS aFrom ON "
                + "aFrom.AccountNrTo = Accounts.Nr"
                + " WHERE ((ActionTypeNr={2} AND SiteNrFrom<>Accounts.SiteNr) OR ActionTypeNr={3} OR ActionTypeNr={4}"
                + " OR ActionTypeNr={5} OR ActionTypeNr={6} OR ActionTypeNr={7} OR ActionTypeNr={8} OR ActionTypeNr={9})"
                + " AND PartID={0}{1}"
                + " GROUP BY ActionTypeNr, SiteNrFrom, Accounts.SiteNr",
                new object[] { partId, ( siteNr == int.MaxValue ) ? "" : " AND (SiteNrFrom=" + siteNr + " OR Accounts.SiteNr=" + siteNr + ")", 9, 1, 6, 2, 4, 5, 8, 11 } );
            DataTable dt = WTDataProvider.GetDefaultInstance().OpenDataTable( query );
            Dictionary<int, ActionInfo> rows = new Dictionary<int, ActionInfo>();
            // Only sites that appear as a destination become keys, narrowed to siteNr when one is
            // given. When no history rows exist, an empty dictionary is returned.
            foreach( int sitenr in dt.AsEnumerable().Select( row => row.Field<Int32>( "SiteNrTo" ) ).Distinct().Where( s => siteNr == int.MaxValue || s == siteNr ) ) {
                // Suppose site 3 has type 4 in=10, type 2 in=5, type 6 out=4 and type 11 out=2.
                // Stock is 10-(4+2)=4 and Available is (10+5)-4=11. Convert.ToInt16 throws if a
                // result leaves the short range.
                short stockCount = Convert.ToInt16(
                    dt.AsEnumerable().Where( row => ( row.Field<int>( "SiteNrTo" ) == sitenr && IsCDInbound( row, sitenr ) ) ).Select( row => Convert.ToInt32( row.Field<object>( "Val" ) ) ).Sum()
                    - dt.AsEnumerable().Where( row => ( row.Field<int>( "SiteNrFrom" ) == sitenr && IsCDOutbound( row, sitenr ) ) ).Select( row => Convert.ToInt32( row.Field<object>( "Val" ) ) ).Sum()
                );
                short availableCount = Convert.ToInt16(
                    dt.AsEnumerable().Where( row => ( row.Field<int>( "SiteNrTo" ) == sitenr && IsCInbound( row, sitenr ) ) ).Select( row => Convert.ToInt32( row.Field<object>( "Val" ) ) ).Sum()
                    - dt.AsEnumerable().Where( row => ( row.Field<int>( "SiteNrFrom" ) == sitenr && IsCOutbound( row, sitenr ) ) ).Select( row => Convert.ToInt32( row.Field<object>( "Val" ) ) ).Sum()
                );
                ActionInfo actioninfo = new ActionInfo { Stock = stockCount, Available = availableCount };
                rows[sitenr] = actioninfo;
            }
            return rows;
        }

        public bool AreStockValuesCorrupted(out List<SitePart> sitePartsWithHistoryStock, int siteNr = int.MaxValue) {
            // The history totals are computed first, then SiteParts is marked stale so the
            // comparison below uses freshly loaded rows.
            var historyStockValues = GetStockValuesFromHistory( ID, siteNr );

            InvalidateSiteParts();

            // A mismatch is reported when a site present in the history differs in Stock or
            // Available, or when a site absent from the history holds any nonzero value.
            bool retval = SiteParts.Any( sp => historyStockValues.ContainsKey( sp.SiteNr ) && ( sp.Stock != historyStockValues[sp.SiteNr].Stock
                || sp.Available != ( int? )historyStockValues[sp.SiteNr].Available ) || !historyStockValues.ContainsKey( sp.SiteNr ) && ( sp.Stock != 0 || sp.Available != 0 ) );
            // On a mismatch, one unsaved SitePart with no data provider is built per history site,
            // carrying the history values. Otherwise the out list is null.
            sitePartsWithHistoryStock = retval ? historyStockValues.Keys.Select( sitenr => new SitePart(null, sitenr, ID, true) {
                Stock = Convert.ToInt16( historyStockValues[sitenr].Stock ),
                Available = Convert.ToInt16( historyStockValues[sitenr].Available )
            } ).ToList() : null;
            return retval;
        }

        /// <param name="skipStockCheck">Set true if caller has checked it before</param> 
        /// <returns>true if fix needed</returns>
        public bool CheckAndFixStockValues( bool skipStockCheck = false) {
            // When skipStockCheck is true, nothing is checked or fixed and the method returns
            // false.
            if (!skipStockCheck && AreStockValuesCorrupted(out List<SitePart> sitePartsWithHistoryStock)) {
                FixStockValues(sitePartsWithHistoryStock);
                return true;
            }
            return false;
        }

        public void FixStockValues( List<SitePart> sourceSiteParts) {
            // Only site parts already loaded are updated. Sites that appear only in the source
            // list are not created. SingleOrDefault throws if the source list has two entries for
            // the same site.
            foreach( var sp in SiteParts) {
                var histSP = sourceSiteParts.SingleOrDefault(hsp => sp.SiteNr == hsp.SiteNr);
                // A site with no source entry is reset to 0 for both Stock and Available, and each
                // site part is saved separately.
                sp.Stock = histSP != null ? histSP.Stock : ( short )0;
                sp.Available = histSP != null ? histSP.Available : ( short )0;
                sp.DBUpdate();
            }
        }

        #region AD STUFF #############
        public override Cutter TPCutter {
            get {
                // The cutter is created once, keyed by this part's ID and filled from its fields.
                // Later reads return the stored instance.
                if( base.TPCutter == null ) {
                    base.TPCutter = new PartCutter( WTDP, this.ID );
                    ( ( PartCutter )_TPCutter ).FillFromPart( this );
                }
                return base.TPCutter;
            }
            set { base.TPCutter = value; }
        }
        #endregion
        public Part() : base() {
        }

        /// <summary>
        /// The base receives 0, and the number given as activeNr becomes ID. Convert.ToInt32 throws
        /// if it is outside the int range.
        /// </summary>
        public Part(WTDataProvider wtdp = null, long activeNr = 0) : base( wtdp, 0 ) {
            ID = Convert.ToInt32( activeNr );
            UID = null;
            UNr = null;
            // Starting at the minimum date lets ReplaceDataFromCatalog take the UMDate and USign
            // of any later catalog row.
            UMDate = WTConst.DATETIME_MIN_VALUE;
            EntityName = "Part";
            if( wtdp != null ) {
                // The cut data list is created only when a data provider was passed in.
                _CutDataList = new PartCutDataList( WTDP, 0 );
            }
        }

        public override string ToString() {
            // This text also appears in the DBInsert error message.
            return string.Format( "{0}, ID={1}, OwnerNr={2}, UNr={3}, UClass={4}, UID={5}, MID='{6}', GroupID={7}", base.ToString(), ID,
                OwnerNr, UNr, UClass, UID, MID, GroupID );
        }

        public override string RevisionEntityFieldName => "PartID";

        public override string RevisionEntityName => "Part";

        /// <summary>
        /// A part with UNr 12 and Descript "Drill" gives "12 Drill", while UNr 0 gives just
        /// "Drill".
        /// </summary>
        public override string CutDataEntityDescription => string.Format( "{0}{1}", ( UNr == 0 ) ? "" : UNr + " ", Descript );

        public override string RevisionEntityDescription => MID + "   " + Descript;

        public override string CutDataWTReportingLocation => "1-Parts";

        public override string RevisionsTableName => WTDataBound.GetDBMeta( typeof( PartRevision ) ).TableName;

        public override RevisionBase GetRevisionInstance(WTDataProvider wtdp = null, int nr = 0) {
            return new PartRevision( wtdp, nr );
        }

        /// <summary>
        /// Returns false, so cascade handling has no work to do for parts. GetCascadedCommand below
        /// throws unconditionally.
        /// </summary>
        public override bool HasCascaded() {
            return false;
         }

        public override DbCommand GetCascadedCommand() {
            throw new WTEntityException( "Error! Part: the method GetCascadedCommand() must not ever be called!" );
        }

        public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue) {
            // The key value becomes the new part's ID through the activeNr parameter of the
            // constructor.
            return new Part( wtdp, Convert.ToInt64( keyvalue ) );
        }

        public void FillDataFromCatalog(DataRow dr) {
            // The key and owner fields are set here, then everything else is filled by
            // ReplaceDataFromCatalog.
            ID = WTDataProvider.GetFieldValue<int>( dr, "ID" );
            Nr = WTDataProvider.GetFieldValue<int>( dr, "Nr" );
            OwnerNr = WTDataProvider.GetFieldValue<short>( dr, "OwnerNr" );
            ReplaceDataFromCatalog( dr );
        }

        /// <summary>
        /// Fills ALL or SOME of the fields of current instance from values in the specified table row.
        /// </summary>
        public override void ReplaceDataFromCatalog( DataRow dr ) {
            base.ReplaceDataFromCatalog( dr );
            MeasurePoint = WTDataProvider.GetFieldValue<bool>( dr, "MeasurePoint" );
            SpinArc = WTDataProvider.GetFieldValue<float>( dr, "SpinArc" );
            SpinDir = ( short? )WTDataProvider.GetFieldValue<int?>( dr, "SpinDir" );
            NeckDia = WTDataProvider.GetFieldValue<float>( dr, "NeckDia" );
            UseLength = WTDataProvider.GetFieldValue<float>( dr, "UseLength" );
            InfoLink1 = WTDataProvider.GetFieldValue<string>( dr, "InfoLink1" );
            InfoLink2 = WTDataProvider.GetFieldValue<string>( dr, "InfoLink2" );
            InfoLink3 = WTDataProvider.GetFieldValue<string>( dr, "InfoLink3" );
            WearPart = WTDataProvider.GetFieldValue<short>( dr, "WearPart" );
            // PackageSize, ArcInfluenceX and ArcInfluenceZ are read as int and cast down to short.
            PackageSize = ( short )WTDataProvider.GetFieldValue<int>( dr, "PackageSize" );
            IsUnique = WTDataProvider.GetFieldValue<bool>( dr, "IsUnique" );
            YInfluence = WTDataProvider.GetFieldValue<float>( dr, "YInfluence" );
            ArcInfluenceX = (short)WTDataProvider.GetFieldValue<int>( dr, "ArcInfluenceX" );
            ArcInfluenceZ = (short)WTDataProvider.GetFieldValue<int>( dr, "ArcInfluenceZ" );
            MasksSubNr = ( short? )WTDataProvider.GetFieldValue<int?>( dr, "MasksSubNr" );
            GroupID = WTDataProvider.GetFieldValue<int>( dr, "GroupID" );
            PartPicID = WTDataProvider.GetFieldValue<int?>( dr, "PartPicID" );
            MID = WTDataProvider.GetFieldValue<string>( dr, "MID" );
            var upd = WTDataProvider.GetFieldValue<DateTime>( dr, "UMDate" );
            // UMDate and USign are replaced together, and only when the catalog date is later than
            // the current one or the current one is null.
            if( UMDate == null || upd > UMDate ) {
                UMDate = upd;
                USign = WTDataProvider.GetFieldValue<string>( dr, "USign" );
            }
        }

        /// <summary>
        /// Set the field UMDate of all parts in a specified master owner to specified umDate
        /// </summary>
        public static int UpdateUMDateForOwnerParts(DateTime? umDate, short ownerNr) {
            // The date and owner number are bound as parameters. The method returns the result of
            // ExecuteNonQuery.
            string query = "UPDATE Parts SET UMDate=@UMDate WHERE OwnerNr=@OwnerNr;";
            DbCommand cmd = WTDataBound.GetWTDataProvider().GetCommand( query, new string[] { "@UMDate", "@OwnerNr" }, new object[] { umDate, ownerNr } );
            return WTDataProvider.GetDefaultInstance().ExecuteNonQuery( cmd );
        }

        #region ITempSettingBound Members

        public string SettingName() {
            // This fixed key names the setting that is tied to parts.
            return "ActivePartID";
        }

        #endregion ITempSettingBound Members

        #region IAppUserSelectionBound Members

        public string SelectionName() {
            // This fixed key names the user selection that is tied to parts.
            return "SelPartID";
        }
        #endregion IAppUserSelectionBound Members

        protected PartsDefaultsCache PDCache => PartsDefaultsCache.GetInstance();

        public void SetDefaults() {
            // For each field the cache offers, the best value for this part's MaskNr and
            // MasksSubNr is fetched and converted to the property's type.
            foreach( string fieldName in PDCache.GetAvailableFields() ) {
                object newval = PDCache.GetBestValueMatch( fieldName, this.MaskNr, this.MasksSubNr ).Value(
                WTDataBound.GetDBMeta( GetType() ).GetPropertyInfo( fieldName ).PropertyType );
                // A null result leaves the existing value unchanged, so defaults never clear a
                // field.
                if( newval != null ) {
                    this.SetFieldOrPropertyValueByName( fieldName, newval );
                }
            }
        }
    }
}
