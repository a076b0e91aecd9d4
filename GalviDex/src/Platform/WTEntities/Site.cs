/*
 * Maps site-related rows to entity objects and builds the SQL that reads them. Site stands for a
 * row of Sites. Its CurrentNr comes from LocalSettings and falls back to the smallest Nr, and
 * CurrentSiteSQLWhere feeds it as a filter into the other queries. GetAllLicensedSites reads only
 * the first N sites by Nr, where N is the licensed count. When exactly one site remains, it
 * assigns all roles to that site, so IsLicensed, FixSavedSiteNr and LicensedSitesSqlWhere all
 * trigger that step too. SitePart holds per-site order and stock data for a part. ActionPart adds
 * a lazily reloaded part record. The list classes build queries for sites, site parts and tool
 * part items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;

using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{

    #region Site

    /// <summary>
    /// Maps a row of the Sites table keyed by Nr. DBInsert fills an empty Name from the last key
    /// plus one before the base insert runs.
    /// </summary>
    [DBTable(TableName = "Sites", KeyName = "Nr")]
    public class Site : WTDataBoundWithNumNoAutoKey
    {

        public const int ALL_SITES_NR = -1;
        /// <summary>
        /// Default argument of FixSavedSiteNr meaning no deleted site was given, which makes that
        /// method check the saved number unconditionally.
        /// </summary>
        public const int FORBIDDEN_NR = Int32.MaxValue;

        #region static members

        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly LocalSettings LSet = LocalSettings.GetInstance();

        /// <summary>
        /// Built once when the class is initialized, so the TOP count is the licence count at that
        /// moment. With a licence of 2 and sites Nr 1, 3 and 7, only 1 and 3 are returned.
        /// </summary>
        private static readonly string LicensedSitesQuery = String.Format("SELECT TOP {0} Nr, Name FROM Sites ORDER BY Nr", ModuleLicense.NumberOfLicensedSites());

        #endregion

        #region function dependent properties

        /// <summary>
        /// Reads the number saved in LocalSettings. When none is saved it uses GetFirstNr, the
        /// smallest Nr, or 0 on an empty table. The argument to GetValueOrDefault is evaluated on
        /// every read, so each read runs the MIN query even when a number is saved.
        /// </summary>
        public static int CurrentNr
        {
            get { return LSet.SiteNr.GetValueOrDefault(GetFirstNr()); }
            set { LSet.SiteNr = value; }
        }

        #endregion

        public Site() { }

        /// <summary>
        /// All arguments are optional. Nr and Name are copied as given, with no lookup in the
        /// database.
        /// </summary>
        public Site(WTDataProvider wtdp = null, int nr = 0, string name = null) : base(wtdp)
        {
            Nr = nr;
            Name = name;
        }

        #region fields (columns in database)

        [DBFieldInt]
        public int Nr { get; set; }

        [DBFieldString]
        public string Name { get; set; }

        #endregion

        #region Extended properties

        /// <summary>
        /// Looks up the name of the CurrentNr site through the default provider and returns it as a
        /// string typed as Object.
        /// </summary>
        public static Object CurrentSiteName
        {
            get { return WTDataProvider.GetDefaultInstance().ExecuteScalar("SELECT Name FROM Sites WHERE Nr=@Nr", new[] { "@Nr" }, new Object[] { CurrentNr }).ToString(); }
        }

        #endregion

        /// <summary>
        /// Prefixes the number with message 93 of the language set, or "New site " as the fallback,
        /// so newNr 5 yields "New site 5".
        /// </summary>
        public string GetNewName(long newNr)
        {
            return WTLanguage.GetInstance("WTT").GetMsgSafe(93, "New site ") + newNr;
        }

        /// <summary>
        /// A null or empty name is replaced before inserting. If the last key is 4, the site is
        /// stored as "New site 5".
        /// </summary>
        public override int DBInsert()
        {
            if (String.IsNullOrEmpty(Name)) Name = GetNewName(GetLastKey() + 1);
            return base.DBInsert();
        }

        /// <summary>
        /// Loads the roles that NoSiteRoles returns for this Nr and adds each one to this site's
        /// SiteRoles with DBAdd. GetAllLicensedSites calls this every time it finds a single
        /// licensed site.
        /// </summary>
        private void AssignAllRoles()
        {
            var roles = new NoSiteRoles(WTDP, Nr);
            roles.Load();
            var siteRoles = new SiteRoles(WTDP, Nr);
            foreach (AppUserRole role in roles)
                siteRoles.DBAdd(role);
        }

        /// <summary>
        /// Counts every site row regardless of licence. The 0 passed in is the fallback value for
        /// GetScalar.
        /// </summary>
        public static int NumberOfSites(WTDataProvider wtdp)
        {
            return wtdp.GetScalar<int>("SELECT COUNT(Nr) FROM Sites;", 0);
        }

        /// <summary>
        /// True only when both the table and the licence allow more than one site. With three
        /// stored sites but a licence of one, it returns false.
        /// </summary>
        public static bool IsMultiSite(WTDataProvider wtdp)
        {
            return Site.NumberOfSites(wtdp) > 1 && ModuleLicense.NumberOfLicensedSites() > 1;
        }

        /// <summary>
        /// Reads the licensed sites, optionally creates one when there are none, and reports
        /// through isMultiSite whether more than one licensed site came back.
        /// </summary>
        public static DataTable GetAllLicensedSites(WTDataProvider wtdp, out bool isMultiSite, bool createDefaultSiteIfEmpty = false)
        {
            DataTable dt = wtdp.OpenDataTable(LicensedSitesQuery);
            
            // Creation happens only when the caller asks for it and the licensed query is empty.
            // The new Site has Nr 0 and no name, so DBInsert names it from the last key plus one.
            // The query is then run again so the returned table contains the new row.
            if (dt.Rows.Count == 0 && createDefaultSiteIfEmpty)
            {
                log.Info("No site found in the current configuration, creating default site");
                new Site(wtdp).DBInsert();
                dt = wtdp.OpenDataTable(LicensedSitesQuery);
            }
            
            // Counts only licensed rows, so this can differ from IsMultiSite, which also counts
            // unlicensed sites.
            isMultiSite = dt.Rows.Count > 1;
            // With exactly one licensed site, every role from NoSiteRoles is attached to it. This
            // runs on each call, not only the first.
            if (!isMultiSite && dt.Rows.Count > 0)
            {
                log.Info("The only default site is found, assigning all existing user roles to");
                var nr = new Site(wtdp, dt.Rows[0].Field<int>("Nr"));
                nr.AssignAllRoles();
            }
            
            return dt;
        }

        /// <summary>
        /// Re-runs the licensed-sites query with this object's provider and searches it for Nr.
        /// Because of that it also carries the single-site role assignment.
        /// </summary>
        public bool IsLicensed
        {
            get
            {
                bool multiSite;
                return GetAllLicensedSites(WTDP, out multiSite).AsEnumerable().Any(dr => dr.Field<int>("Nr") == Nr);
            }
        }

        /// <summary>
        /// Replaces the saved site number when it no longer names a licensed site. When siteNr is
        /// given, the check runs only if siteNr equals the saved number, so deleting some other
        /// site leaves the setting untouched.
        /// </summary>
        public static void FixSavedSiteNr(int siteNr = FORBIDDEN_NR)
        {
            LocalSettings ls = LocalSettings.GetInstance();
            var savedSiteNr = ls.SiteNr;
            log.Debug("Checking if saved LocalSettings.SiteNr={0} has to be fixed{1}", savedSiteNr, 
                siteNr == FORBIDDEN_NR ? "" : " provided SiteNr of deleted site for check=" + siteNr);

            // A null saved number compares unequal to any given siteNr, so in that case the method
            // returns here whenever a siteNr is passed.
            if (siteNr != FORBIDDEN_NR && siteNr != savedSiteNr)
            {
                log.Debug("The deleted site is not that corresponds to LocalSettings.SiteNr, skipping LocalSettings.SiteNr fix");
                return;
            }
            
            bool multiSite;
            var sites = GetAllLicensedSites(WTDataProvider.GetDefaultInstance(), out multiSite).AsEnumerable();
            // Runs when the saved number matches no licensed row, including when it is null. The
            // replacement is the first row, the smallest licensed Nr. If there are no licensed
            // rows, First throws InvalidOperationException.
            if (sites.All(dr => dr.Field<int>("Nr") != savedSiteNr))
            {
                var newSiteNr = sites.First().Field<int>("Nr");
                log.Debug("LocalSettings.SiteNr points out to missing Site, so fixing LocalSettings.SiteNr, new value={0}", newSiteNr);
                ls.SiteNr = newSiteNr;
            }
        }

        /// <summary>
        /// Counts the Accounts rows whose SiteNr is this site's Nr. The inner join to Sites keeps
        /// out accounts that point at a missing site.
        /// </summary>
        public bool HasAccounts
        {
            get { return ((int)WTDP.ExecuteScalar("SELECT COUNT(*) FROM Accounts INNER JOIN Sites ON Accounts.SiteNr=Sites.Nr WHERE SiteNr=@SiteNr", new[] { "@SiteNr" }, new Object[] { Nr }) > 0); }
        }

        /// <summary>
        /// Uses the provider from WTDataBound.GetWTDataProvider(), not this object's WTDP. TOP 1
        /// stops the query after the first port found on a workstation of this site.
        /// </summary>
        public bool HasWorkstationsWithPorts()
        {
            return WTDataBound.GetWTDataProvider().OpenDataTable(
                "SELECT TOP 1 Nr FROM NCPorts AS P INNER JOIN Workstations AS WS ON P.WorkstationId=WS.WorkstationId WHERE WS.SiteNr = {0}", Nr).Rows.Count > 0;
        }

        public void DeleteWorkstations()
        {
            // Removes every Workstations row whose SiteNr is this site's Nr, bound through the
            // @SiteNr parameter.
            WTDP.ExecuteNonQuery("DELETE FROM Workstations WHERE SiteNr=@SiteNr", new[] { "@SiteNr" }, new Object[] { Nr });
        }

        /// <summary>
        /// Deletes the RoleActionAccounts rows whose source account belongs to this site, then
        /// those whose target account does. An action that links accounts of two different sites is
        /// therefore deleted when either site is processed.
        /// </summary>
        public void DeleteActions()
        {
            WTDP.ExecuteNonQuery("DELETE FROM RoleActionAccounts WHERE Nr IN (SELECT Act.Nr FROM RoleActionAccounts AS Act INNER JOIN Accounts AS A ON Act.AccountNrFrom=A.Nr WHERE A.SiteNr=@SiteNr)", new[] { "@SiteNr" }, new Object[] { Nr });
            WTDP.ExecuteNonQuery("DELETE FROM RoleActionAccounts WHERE Nr IN (SELECT Act.Nr FROM RoleActionAccounts AS Act INNER JOIN Accounts AS A ON Act.AccountNrTo=A.Nr WHERE A.SiteNr=@SiteNr)", new[] { "@SiteNr" }, new Object[] { Nr });
        }

        /// <summary>
        /// Returns the first matching row as a Site, or null when no site has that name. The Site
        /// is built with the parameterless constructor, so no provider is set on it.
        /// </summary>
        public static Site GetSiteByName(WTDataProvider wtdp, string siteName)
        {
            using (DataTable dt = wtdp.OpenDataTable("SELECT Nr, Name FROM Sites WHERE Name=@Name", new[] { "@Name" }, new Object[] { siteName }))
            {
                if (dt.Rows.Count > 0)
                {
                    var site = new Site();
                    site.FillDataFromSource(dt.Rows[0]);
                    return site;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Returns for example "AND SiteNr=3", or "SiteNr=3" when nextWhereInExpression is false.
        /// CurrentNr is read at call time, so the filter follows later changes of the current site.
        /// </summary>
        public static string CurrentSiteSQLWhere(bool nextWhereInExpression = true)
        {
            return (nextWhereInExpression ? "AND " : "") + "SiteNr=" + CurrentNr;
        }

        /// <summary>
        /// With licensed sites 1 and 3 it returns "AND SiteNr IN (1,3)". It uses WTApplication.WTDP
        /// and goes through GetAllLicensedSites, so the single-site role step runs as well.
        /// </summary>
        public static string LicensedSitesSqlWhere(bool nextWhereInExpression = true)
        {
            bool multiSite;
            var licensedSites = GetAllLicensedSites(WTApplication.WTDP, out multiSite).AsEnumerable();
            return String.Format("{0}SiteNr IN ({1})", nextWhereInExpression ? "AND " : "", String.Join(",", licensedSites.Select(dr => dr["Nr"])));
        }

        public override string ToString()
        {
            return String.Format("{0}: Nr={1}, Name='{2}'", GetType().Name, Nr, Name);
        }

        /// <summary>
        /// Falls back to the default provider when none is given. The 0 passed in is GetScalar's
        /// fallback value, used for example on an empty table.
        /// </summary>
        public static int GetFirstNr(WTDataProvider wtdp = null)
        {
            wtdp = wtdp ?? WTDataProvider.GetDefaultInstance();
            return wtdp.GetScalar<int>("SELECT MIN(Nr) FROM Sites", 0);
        }
    }

    #endregion

    #region SitePart

    /// <summary>
    /// Per-site data for one part, stored in SiteParts under the compound key (SiteNr, PartID).
    /// Most setters raise PropertyChanged only when the value actually changes.
    /// </summary>
    [DBTable(TableName = "SiteParts", KeyName = "SiteNr, PartID")]
    public class SitePart : WTDataBoundWithCompoundKey
    {

        #region fields (columns in database)

        private int _PartID;
        private short _OrderMin;
        private short _OrderMax;
        private short _OrderQuant;
        private short _Stock;
        private short _Available;
        private string _Place;
        private float _Price;
        private TimeSpan _DSpan;
        private bool _Preferred;
        private bool _PSUsed;

        #endregion

        public SitePart(): base()
        { }

        /// <summary>
        /// PSUsed is true unless the caller says otherwise. The parameterless constructor leaves it
        /// false.
        /// </summary>
        public SitePart(WTDataProvider wtdp = null, int siteNr = 0, int partID = 0, bool psUsed = true): base(wtdp)
        {
            SiteNr = siteNr;
            PartID = partID;
            PSUsed = psUsed;
        }

        /// <summary>
        /// Not copyable, so it does not carry over when entity values are copied. ActionPart
        /// listens to the change notification raised here to keep its cached part in step.
        /// </summary>
        [DBFieldInt(Copyable = false)]
        public int PartID
        {
            get { return _PartID; }
            set
            {
                if (value != _PartID)
                {
                    _PartID = value;
                    OnPropertyChanged("PartID");
                }
            }
        }

        /// <summary>
        /// Creates a Part for PartID and fills it from the database only when loadData is true.
        /// Otherwise only the key is set.
        /// </summary>
        public Part GetPart(bool loadData = false)
        {
            var part = new Part(WTDP, PartID);
            if (loadData) part.FillData(false);
            return part;
        }


        /// <summary>
        /// A plain auto property, so unlike the other columns it raises no change notification.
        /// </summary>
        [DBFieldInt(Copyable = false)]
        public int SiteNr { get; set; }

        /// <summary>
        /// Has no field attribute. SitePartsList fills it from Sites.Name in the joined query.
        /// </summary>
        public String SiteName { get; set; }

        [DBFieldShort]
        public short OrderMin
        {
            get { return _OrderMin; }
            set
            {
                if (value != _OrderMin)
                {
                    _OrderMin = value;
                    OnPropertyChanged("OrderMin");
                }
            }
        }

        [DBFieldShort]
        public short OrderMax
        {
            get { return _OrderMax; }
            set
            {
                if (value != _OrderMax)
                {
                    _OrderMax = value;
                    OnPropertyChanged("OrderMax");
                }
            }
        }

        [DBFieldShort]
        public short OrderQuant
        {
            get { return _OrderQuant; }
            set
            {
                if (value != _OrderQuant)
                {
                    _OrderQuant = value;
                    OnPropertyChanged("OrderQuant");
                }
            }
        }

        /// <summary>
        /// Stock and Available are not copyable, and SitePartAD leaves both out of its UPDATE
        /// statements.
        /// </summary>
        [DBFieldShort(Copyable = false)]
        public short Stock
        {
            get { return _Stock; }
            set
            {
                if (value != _Stock)
                {
                    _Stock = value;
                    OnPropertyChanged("Stock");
                }
            }
        }

        [DBFieldShort(Copyable = false)]
        public short Available
        {
            get { return _Available; }
            set
            {
                if (value != _Available)
                {
                    _Available = value;
                    OnPropertyChanged("Available");
                }
            }
        }

        [DBFieldString(DefaultValue = null)]
        public string Place
        {
            get { return _Place; }
            set
            {
                if (value != _Place)
                {
                    _Place = value;
                    OnPropertyChanged("Place");
                }

            }
        }

        [DBFieldFloat]
        public float Price
        {
            get { return _Price; }
            set
            {
                if (value != _Price)
                {
                    _Price = value;
                    OnPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// Uses the base SetField helper instead of a hand-written comparison.
        /// </summary>
        [DBFieldTimeSpan(DefaultValue = null)]
        public TimeSpan DSpan
        {
            get { return _DSpan; }
            set { SetField(ref _DSpan, value); }
        }

        /// <summary>
        /// Shows DSpan in the "d" format. The setter keeps the old DSpan when the text cannot be
        /// parsed.
        /// </summary>
        public string DDuration
        {
            get { return DSpan.ToDisplayString("d"); }
            set
            {
                TimeSpan span;
                if (WTTimeSpanFormatter.TryParse(value, "d", out span))
                    DSpan = span;
            }
        }

        [DBFieldBool(Copyable = false)]
        public bool Preferred
        {
            get { return _Preferred; }
            set
            {
                if (value != _Preferred)
                {
                    _Preferred = value;
                    OnPropertyChanged("Preferred");
                }

            }
        }

        [DBFieldBool(Copyable = false)]
        public bool PSUsed
        {
            get { return _PSUsed; }
            set
            {
                if (value != _PSUsed)
                {
                    _PSUsed = value;
                    OnPropertyChanged("PSUsed");
                }
            }
        }

        /// <summary>
        /// On a WTDataBoundException the error is not rethrown. The object reloads its fields from
        /// the database and returns 0.
        /// </summary>
        public override int DBInsert()
        {
            try
            {
                return base.DBInsert();
            }
            catch (WTDataBoundException)
            {
                FillData(false);
                return 0;
            }
        }

        /// <summary>
        /// Counts the distinct PartID values in the Actions table, not in SiteParts.
        /// </summary>
        public static int PartsCount
        {
            get
            {
                var res = Convert.ToInt32(WTDataProvider.GetDefaultInstance().ExecuteScalar("SELECT COUNT(*) FROM (SELECT PartID FROM Actions GROUP BY PartID) AS P"));
                return res;
            }
        }

        public override string ToString()
        {
            return String.Format("{0}: SiteNr={1}, PartId={2}, OrderMin={3}, OrderQuant={4}, Place={5}",
                GetType().Name,
                SiteNr,
                PartID,
                OrderMin,
                OrderQuant,
                Place) + String.Format(", Price={0}, Stock = {1}, Available={2}", Price, Stock, Available);
        }

        /// <summary>
        /// Returns the distinct PartIDs from Actions in ascending order. The table is loaded when
        /// the property is read, and the projection is enumerated lazily over it.
        /// </summary>
        public static IEnumerable<int> GetPartIDs
        {
            get
            {
                return WTDataProvider.GetDefaultInstance().OpenDataTable("SELECT PartID FROM Actions GROUP BY PartID ORDER BY PartID").AsEnumerable().Select(dr => dr.Field<int>(0));
            }
        }

    }

    #endregion


    #region SitePart AutoDeclared

    /// <summary>
    /// Uses its own meta descriptor, which overrides only the update field list. Updates through
    /// this type therefore never write Stock or Available.
    /// </summary>
    [DBMetaDescriptor(typeof(SitePartAD.PartADMetaDescriptor))]
    public class SitePartAD: SitePart
    {
        class PartADMetaDescriptor: WTDataBoundWithCompoundKeyMetaDescriptor
        {
            public PartADMetaDescriptor(WTDataProvider wtdp) : base(wtdp) { }

            protected override string GetUpdateFieldsList()
            {
                // Joins with ", " every field except Stock and Available.
                return String.Join(", ", GetFields().Where(f => !f.IsOneOf("Stock", "Available")));
            }
        }

        public SitePartAD(WTDataProvider wtdp, int siteNr = 0, int partID = 0, bool psUsed = true) : base(wtdp, siteNr, partID, psUsed) { }
    }    
    #endregion



    #region PartActions

    /// <summary>
    /// A SitePart that also exposes the part's own data through a cached Part_allData. DBInsert,
    /// DBUpdate, DBDelete and LoadByQuery set UpdatePart, which makes the next read of Part reload
    /// it.
    /// </summary>
    public class ActionPart : SitePart
    {
        private bool UpdatePart;
        private Part_allData _Part;
        private string _DisplayedID;

        /// <summary>
        /// Loads the part on first access or when UpdatePart is set, then clears the flag. Every
        /// pass-through property below can therefore trigger a database read.
        /// </summary>
        protected Part_allData Part
        {
            get
            {
                if (_Part == null || UpdatePart)
                {
                    _Part = new Part_allData(WTDP, Convert.ToInt64(PartID));
                    _Part.FillData(true);
                    UpdatePart = false;
                }
                return _Part;
            }
        }

        /// <summary>
        /// Set by Exists and by a successful LoadByQuery.
        /// </summary>
        public bool Loaded;

        public ActionPart(WTDataProvider wtdp = null, int siteNr = 0, int partID = 0) : base(wtdp, siteNr, partID)
        {
            // Subscribes after the base constructor has already set PartID, so the initial value
            // does not reach the handler.
            PropertyChanged += ActionPart_PropertyChanged;
        }		

        /// <summary>
        /// Stores the result of the existence check in Loaded as well as returning it.
        /// </summary>
        public override bool Exists(bool fillDataIfExists = true)
        {
            return Loaded = base.Exists(fillDataIfExists);
        }

        /// <summary>
        /// The setter first writes value into Part.ID and then into PartID. When PartID's change
        /// notification fires, PartID already equals ID, so the handler does nothing.
        /// </summary>
        public int ID
        {
            get { return Part.ID; }
            set { PartID = Part.ID = value; }
        }

        /// <summary>
        /// Keeps the cached part in step when PartID is changed directly. For example, with a
        /// cached part of ID 10, setting PartID to 12 sets Part.ID to 12. Reading ID loads the part
        /// if none is cached yet.
        /// </summary>
        private void ActionPart_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PartID" && PartID != ID) 
                Part.ID = PartID;
        }

        public float OPrice
        {
            get { return Part.OPrice; }
        }

        public string U1
        {
            get { return Part.U1; }
        }

        public string U2
        {
            get { return Part.U2; }
        }

        public string U3
        {
            get { return Part.U3; }
        }

        public string U4
        {
            get { return Part.U4; }
        }

        public int? UClass
        {
            get { return Part.UClass; }
        }

        /// <summary>
        /// UNr and UID write through to the cached part. LoadByUNr and LoadByUID read them back as
        /// their search keys, so set them before calling those methods.
        /// </summary>
        public int? UNr
        {
            get { return Part.UNr; }
            set { Part.UNr = value; }
        }

        public string MID
        {
            get { return Part.MID; }
        }		

        public string UID
        {
            get { return Part.UID; }
            set { Part.UID = value; }
        }

        public string Descript
        {
            get { return Part.Descript; }
        }

        public string Design
        {
            get { return Part.Design; }
        }

        public string Sort
        {
            get { return Part.Sort; }
        }

        public string KeyWord
        {
            get { return Part.KeyWord; }
        }

        public string Adapt
        {
            get { return Part.Adapt; }
        }


        /// <summary>
        /// OrderMin minus Stock, floored at 0. OrderMin 10 with Stock 4 gives 6; with Stock 12 it
        /// gives 0.
        /// </summary>
        public short Missing
        {
            get
            {
                int m = OrderMin - Stock;
                return (short)(m < 0 ? 0 : m);
            }
        }

        /// <summary>
        /// Missing 6 and Ordered 2 give 4, which is raised to OrderQuant 5 when 4 is smaller, but
        /// stays 4 when OrderQuant is 3. If Missing is 0 or Ordered is at least Missing, the result
        /// is 0.
        /// </summary>
        public short OrderSuggest(short Ordered) // Missing and Ordered can both be zero error was that function returned the value of OrderQuant in that case
        {
            int os = 0;
            if (Missing > 0)
                os = Missing - Ordered;
            if (os <= 0) return 0;
            if (os < OrderQuant) return OrderQuant;
            return (short)os;
        }

        public string DisplayedID
        {
            // When no text was set it falls back to UNr, which gives an empty string for a null
            // UNr.
            get { return !String.IsNullOrEmpty(_DisplayedID) ? _DisplayedID : UNr.ToString(); }
            set { _DisplayedID = value; }
        }

        /// <summary>
        /// Finds the part by UNr. The left join returns one row per site that has a SiteParts
        /// entry, plus a row with null site columns when there is none. LoadByQuery then picks the
        /// current site's row.
        /// </summary>
        public bool LoadByUNr()
        {
            var sb = new StringBuilder("SELECT Parts.Id, SiteParts.* FROM Parts LEFT JOIN SiteParts ON Parts.ID=SiteParts.PartID WHERE ");
            string[] fields = { "@Unr" };
            object[] values = { UNr };
            sb.Append("Parts.UNr=@UNr");
            bool loaded = LoadByQuery(sb.ToString(), fields, values);
            if (loaded) DisplayedID = UNr.ToString();
            return loaded;
        }

        public bool LoadByUID()
        {
            var sb = new StringBuilder("SELECT Parts.Id, SiteParts.* FROM Parts LEFT JOIN SiteParts ON Parts.ID=SiteParts.PartID WHERE ");
            string[] fields = { "@UID" };
            object[] values = { UID };
            sb.Append("Parts.UID=@UID");
            bool loaded = LoadByQuery(sb.ToString(), fields, values);
            if (loaded) DisplayedID = UID;
            return loaded;
        }

        /// <summary>
        /// Returns false when no part matches or when any unexpected exception occurs. Otherwise it
        /// loads the current site's SiteParts row, or creates one, and marks the cached part for
        /// reload.
        /// </summary>
        private bool LoadByQuery(string query, string[] fields, object[] values)
        {
            using (WTDataSet ds = WTDP.OpenDataset(query, fields, values))
            {
                if (ds.IsEmpty()) // no part found in DB by given criteria
                    return false;

                try
                {
                    // checking if the action with given part ID exists in the current site
                    try
                    {
                        // Skips rows whose SiteParts columns are null. First throws
                        // InvalidOperationException when the current site has no row, and the
                        // catch below handles that case.
                        DataRow existingDr = ds.DefaultTable.AsEnumerable().First(dr => dr["SiteNr"] != DBNull.Value && (int) dr["SiteNr"] == Site.CurrentNr);
                        FillDataFromSource(existingDr);
                    }
                    catch (InvalidOperationException)
                    {
                        // there is no such action (SitePart entry) but there is such part in Parts table
                        SiteNr = Site.CurrentNr;
                        // The part exists but has no entry for this site, so the Id from the first
                        // row is inserted for the current site. DBInsert also sets UpdatePart.
                        PartID = ds.DefaultTable.Rows[0].Field<int>("Id");
                        DBInsert(); // to add new PartID to SiteParts, temporary OBRETIX behaviour
                    }

                    Loaded = true;
                    // Makes the next read of Part load the part just found, so the pass-through
                    // properties reflect it.
                    UpdatePart = true;
                    return true;
                }
                catch (Exception e)
                {
                    WTDebug.Exception2Console(e);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns false when place contains a character that is invalid in a file name. Otherwise
        /// it checks the application root, without subfolders, for a file named "WTXS" + place +
        /// ".exe"; place "A1" looks for WTXSA1.exe.
        /// </summary>
        public static bool CheckForExternalStockApp(string place)
        {
            if (Path.GetInvalidFileNameChars().Any(c => place.Contains(c))) return false;
            return Directory.GetFiles(WTIO.WTApplicationRootDirectory, "WTXS" + place + ".exe", SearchOption.TopDirectoryOnly).Length > 0;
        }

        /// <summary>
        /// Each write marks the cached part as stale before delegating to the base class.
        /// </summary>
        public override int DBUpdate()
        {
            UpdatePart = true;
            return base.DBUpdate();
        }

        public override int DBDelete()
        {
            UpdatePart = true;
            return base.DBDelete();
        }

        public override int DBInsert()
        {
            UpdatePart = true;
            return base.DBInsert();
        }
    }


    public class ActionToolPart : ActionPart
    {

        /// <summary>
        /// Reads ToolParts.Nbr for this PartID and returns the scalar's value converted to short.
        /// </summary>
        public short Nbr
        {
            get
            {
                return Convert.ToInt16(WTDP.ExecuteScalar(String.Format("SELECT Nbr FROM ToolParts WHERE PartID={0};", PartID)));
            }
        }

        public ActionToolPart(WTDataProvider wtdp = null, int siteNr = 0, int partID = 0) : base(wtdp, siteNr, partID)
        { }

    }

#endregion

#region PartItems 

    /// <summary>
    /// A row of the tool and tool-list part queries. TotalNbr and Nbr share one short field. The
    /// query's double TotalNbr goes through Convert.ToInt16, which rounds half to even (2.5 becomes
    /// 2) and throws OverflowException outside the short range.
    /// </summary>
    public class ActionToolPartItem : WTEntity
    {
        private readonly AppUserSelections AUS = AppUserSelections.GetInstance();

        private short _nbr;

        public ActionToolPartItem() : base(null, 0) { }

        public ActionToolPartItem(int id = 0) : base(null, 0)
        {
            ID = id;
        }

        [DBFieldDouble]
        public double TotalNbr
        {
            get { return _nbr; }
            set { _nbr = Convert.ToInt16(value); }
        }

        public short Nbr
        {
            get { return _nbr; }
            set { _nbr = value; }
        }

        [DBFieldInt]
        public int ID { get; set; }

        [DBFieldNullableInt]
        public int? UNr { get; set; }

        [DBFieldString]
        public string Descript { get; set; }

        private ActionToolPart _ActionToolPart;

        /// <summary>
        /// Created on first access for the site that is current at that moment, then cached, so a
        /// later change of CurrentNr does not affect it. When no SiteParts row exists, one is
        /// inserted and the change observer is notified.
        /// </summary>
        public ActionToolPart ActionToolPart
        {
            get
            {
                if (_ActionToolPart == null)
                {
                    _ActionToolPart = new ActionToolPart(WTDP, Site.CurrentNr, ID);
                    if (!_ActionToolPart.Exists(true))
                    {
                        _ActionToolPart.DBInsert();
                        WTEntityChangeObserver.GetInstance().NotifyPartLogisticsDataChange(_ActionToolPart, _ActionToolPart.PartID, UpdateMode.ById, EntityState.Modified);
                    }
                }
				
                return _ActionToolPart;
            }
        }
    }

    /// <summary>
    /// Lists the active parts of one tool, identified by ParentId. Only parts with a SiteParts row
    /// for the current site are included, ordered by UNr.
    /// </summary>
    public class ActionToolPartItemsList : ForeignEntitiesList<ActionToolPartItem>
    {
        public ActionToolPartItemsList(int toolNr) : base(null, toolNr) { }

        protected override string GetQuery()
        {
            return string.Format(
            @"SELECT Parts.ID, ToolParts.Nbr AS TotalNbr, Parts.UNr, Parts.Descript FROM (Parts INNER JOIN ToolParts ON Parts.ID = ToolParts.PartID) INNER JOIN SiteParts ON Parts.ID=SiteParts.PartID 
            WHERE ToolParts.ToolNr={0} {1}  AND Parts.UActiv<>0 ORDER BY Parts.UNr", ParentId, Site.CurrentSiteSQLWhere());
        }
    }

    /// <summary>
    /// Sums each part's Nbr across all tools in the tool list. When useSpareParts is true,
    /// ToolListAddOn parts are added with UNION ALL before the grouping. A part in two tools with
    /// Nbr 2 and 3, plus an add-on of 1, gives a TotalNbr of 6.
    /// </summary>
    public class ActionToolListPartItemsList : ForeignEntitiesList<ActionToolPartItem>
    {
        readonly bool UseSpareParts;
        public ActionToolListPartItemsList(int toolListNr, bool useSpareParts) : base(null, toolListNr)
        {
            UseSpareParts = useSpareParts;
        }

        protected override string GetQuery()
        {
            string queryAOPart = "SELECT Parts.ID, ToolListAddOn.Nbr AS TotalNbr, Parts.UNr, Parts.Descript " +
                                 "FROM (SiteParts INNER JOIN Parts ON SiteParts.PartId = Parts.ID) INNER JOIN ToolListAddOn ON Parts.ID = ToolListAddOn.APartID "+ 
                                 String.Format("WHERE ToolListAddOn.ToolListNr={0} {1} AND Parts.UActiv<>0", ParentId, Site.CurrentSiteSQLWhere());
            return "SELECT PartsInList.ID, SUM(PartsInList.Nbr) AS TotalNbr, PartsInList.UNr, PartsInList.Descript " +  
                   "FROM ("+
                   "SELECT Parts.ID, ToolParts.Nbr, Parts.UNr, Parts.Descript " +
                   "FROM ((Tools INNER JOIN (Parts INNER JOIN ToolParts ON Parts.ID = ToolParts.PartID) ON Tools.Nr = ToolParts.ToolNr) INNER JOIN SiteParts ON Parts.ID=SiteParts.PartID) INNER JOIN ToolList ON Tools.Nr = ToolList.ToolNr " + 
                   String.Format("WHERE ToolList.ToolListNr={0} {1} AND Parts.UActiv<>0", ParentId, Site.CurrentSiteSQLWhere()) + 
                   (UseSpareParts ? " UNION ALL " + queryAOPart : "") + 
                   ") AS PartsInList " + 
                   "GROUP BY PartsInList.ID, PartsInList.UNr, PartsInList.Descript " +  
                   "ORDER BY PartsInList.UNr";
        }
    }


    #endregion

    #region Foreign Lists for Site modul

    /// <summary>
    /// Lists every site ordered by Name, with no licence limit, unlike the licensed query, which is
    /// ordered by Nr.
    /// </summary>
    public class AllSites: WTDataBoundList<Site>
    {
        public AllSites(WTDataProvider wtdp): base(wtdp)
        {
            
        }

        protected override string GetQuery()
        {
            return "SELECT Nr, Name FROM Sites ORDER BY Name;";
        }
    }

    #endregion

    #region Site parts lists

    /// <summary>
    /// Loads every site's SiteParts row for one part, together with the site's name.
    /// </summary>
    public class SitePartsList : WTDataBoundList<SitePart>
    {
        public int PartID;

        public SitePartsList(WTDataProvider wtdp = null, int partID = 0) : base(wtdp)
        {
            PartID = partID;
        }

        protected override string GetQuery()
        {
            // The Sites.Name column is aliased as SiteName so LoadDataRow can copy it into the
            // field that has no column mapping.
            return String.Format("SELECT PartID, SiteNr, OrderMin, OrderMax, OrderQuant, Stock, Available, Place, Price, DSpan, " + 
                "Preferred, PSUsed, Sites.Name AS SiteName FROM SiteParts INNER JOIN Sites ON SiteParts.SiteNr=Sites.Nr WHERE (PartID={0});", PartID);
        }

        /// <summary>
        /// Sets PartID first because GetQuery reads it.
        /// </summary>
        public void Load(int partId)
        {
            PartID = partId;
            Load();
        }

        protected override void LoadDataRow(DataRow dr, WTDataBound entity, bool strictMode = true)
        {
            base.LoadDataRow(dr, entity);
            (entity as SitePart).SiteName = WTDataProvider.GetFieldValue<string>(dr, "SiteName");
        }
    }

    #endregion

    #region Simple tool


    /// <summary>
    /// A minimal entity over the Tools table. Nr is overridden to raise PropertyChanged only on a
    /// real change and is marked not copyable.
    /// </summary>
    [DBTable("Tools", "ID", KeyName = "Nr")]
    public class SimplestTool : WTEntity
    {
        [DBFieldLong(Copyable = false)]
        public override long Nr { get { return base.Nr; } set { if (value != base.Nr) { base.Nr = value; OnPropertyChanged("Nr"); } } }

        public SimplestTool() : base(null, 0) { }
        public SimplestTool(WTDataProvider wtdp, long activeNr) : base(wtdp, activeNr) {}
    }


    #endregion



}
