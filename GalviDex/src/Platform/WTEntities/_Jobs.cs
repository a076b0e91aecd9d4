/*
 * Maps one row of the Jobs table to an entity with change-tracked properties, lazily resolved
 * references to a location, tool lists and an NC folder, and per-stage date and user columns S00
 * to S80. Child rows in JobDuplos and JobAddOn are reached through foreign lists whose parent id
 * follows the job's ID through a PropertyChanged handler set up in the parameterised constructor.
 * DBInsert stamps creation data before handing over to the base insert. The static Reset clears
 * duplos, deletes the station tool list and rewinds status and stage columns in one UPDATE.
 * AvailableToolDuplosList builds the query for unlocked duplos of the job's tool list found under
 * its storage location or in its tool crib.
 */
using System;
using System.Data;
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTXMLWorking;
using static GalviDex.Platform.WTEntities.WTPlatformExceptions;

namespace GalviDex.Platform.WTEntities
{
  /// <summary>
  /// Job Datenbank-Eintrag. ID und nicht Nr!!!!
  /// </summary>
  [DBTable("Jobs", "ID", KeyName = "ID")]
  public class Job : WTDataBoundWithNumNoAutoKey, IKey
  {
    #region FIELDS
    /// <summary>
    /// Primary key of the Jobs row; Nr and IDAsInt both read and write it, and with the
    /// parameterised constructor a change here also re-points both child lists.
    /// </summary>
    private long _ID;

    /// <summary>
    /// Vollständige Jobnummer (mit Änderungsindex).
    /// </summary>
    private string _OrderNo;

    /// <summary>
    /// FK referenced to TC LocationId (Locations):  oder FK referenced to JobMasterId (Jobs)
    /// </summary>
    private int? _MLocationId;
    /// <summary>
    /// Cache for the resolved MLocation, filled by GetReferencedEntity from MLocationId on first
    /// access.
    /// </summary>
    private Location _MLocation;

    private DateTime _PrepDate;
    private DateTime _EndDate;
    private string _Rem;
    private int _Qty;

    // database storage
    private DateTime _GDate;
    private string _GUser;

    /// <summary>
    /// Set to DefaultStatus by the parameterised constructor; Reset writes WaitingForPreparation
    /// directly in the database instead.
    /// </summary>
    private int _Status;
    public const int DefaultStatus = 0;

    /// <summary>
    /// Toolist auf dem Server. Wird in Descript geschrieben
    /// </summary>
    private int? _ToolListNr;
    private ToolList _ToolList;

    /// <summary>
    /// Toolist auf der PC Station.
    /// </summary>
    private int? _PSToolListNr;

    /// <summary>
    /// Programm Folder Datei. Wird in der Descript1 geschrieben
    /// </summary>
    private int? _NCFolderNr;
    private NCFolder _ncFolder;

    private double _Effort;
    #endregion FIELDS

    #region PROPERTIES

    /// <summary>
    /// AdditionalGeneratedField.
    /// </summary>
    public long Nr { get => ID; set => ID = value; }

    [DBFieldLong]
    public long ID { get => _ID; set => SetField(ref _ID, value, nameof(ID)); }
    /// <summary>
    /// ID convertiert int
    /// </summary>
    public int IDAsInt
    {
      // Convert.ToInt32 throws OverflowException when ID is outside the int range, e.g.
      // 3000000000; the setter widens the int back to long without loss.
      get => Convert.ToInt32(ID);
      set { ID = value; }
    }
    [DBFieldString]
    public string OrderNo { get => _OrderNo; set => SetField(ref _OrderNo, value, nameof(OrderNo)); }

    [DBFieldNullableLong]
    public int? MLocationId
    {
      get => _MLocationId;
      // Zero is stored as null, so assigning 0 clears the reference instead of pointing at a
      // location with id 0.
      set => SetField(ref _MLocationId, (value == 0) ? null : value, nameof(MLocationId));
    }

    /// <summary>
    /// Resolved through GetReferencedEntity with the id and the cache field, without a fill
    /// delegate, unlike ToolList and ncFolder below.
    /// </summary>
    public Location MLocation => GetReferencedEntity(MLocationId, ref _MLocation);

    /// <summary>
    /// Vorbereitungsbeginn
    /// </summary>
    [DBFieldDateTime()]
    public DateTime PrepDate { get => _PrepDate; set => SetField(ref _PrepDate, value, nameof(PrepDate)); }
    /// <summary>
    /// Endtermin
    /// </summary>
    [DBFieldDateTime()]
    public DateTime EndDate { get => _EndDate; set => SetField(ref _EndDate, value, nameof(EndDate)); }

    [DBFieldString]
    public string Rem { get => _Rem; set => SetField(ref _Rem, value, nameof(Rem)); }

    [DBFieldDateTime(Copyable = false)]
    public DateTime MDate { get; set; }

    [DBFieldString(Copyable = false)]
    public string MUser { get; set; }

    [DBFieldInt]
    public int Qty { get => _Qty; set => SetField(ref _Qty, value, nameof(Qty)); }

    [DBFieldDateTime(Copyable = false)]
    public DateTime GDate { get => _GDate; set => SetField(ref _GDate, value, nameof(GDate)); }

    [DBFieldString(Copyable = false)]
    public string GUser { get => _GUser; set => SetField(ref _GUser, value, nameof(GUser)); }

    [DBFieldInt(Copyable = false)]
    public int Status { get => _Status; set => SetField(ref _Status, value, nameof(Status)); }

    [DBFieldNullableLong]
    public int? ToolListNr
    {
      get => _ToolListNr;
      set => SetField(ref _ToolListNr, value, nameof(ToolListNr));
    }

    /// <summary>
    /// Loads only Ident, Descript and MachineNr of the referenced tool list into _ToolList, keeping
    /// the fetch small for the two string properties below.
    /// </summary>
    public ToolList ToolList => GetReferencedEntity(_ToolListNr, ref _ToolList,
      tl => (ToolList)tl.FillSomeData("Ident", "Descript", "MachineNr"));

    /// <summary>
    /// Without a tool list these return an empty string rather than null, so callers can bind them
    /// directly.
    /// </summary>
    public string ToolListIdent => ToolList?.Ident ?? string.Empty;
    public string ToolListDescript => ToolList?.Descript ?? string.Empty;

    [DBFieldNullableLong(Copyable = false)]
    public int? PSToolListNr
    {
      get => _PSToolListNr;
      set => SetField(ref _PSToolListNr, value, nameof(PSToolListNr));
    }

    public ToolList PSToolList
    {
      get
      {
        // Builds a new ToolList from the number on every read, with no caching, and returns null
        // when no station tool list is assigned.
        if (PSToolListNr.HasValue)
          return new ToolList(null, PSToolListNr.Value);
        else
          return null;
      }
    }
    [DBFieldNullableLong]
    public int? NCFolderNr
    {
      get => _NCFolderNr;
      set => SetField(ref _NCFolderNr, value, nameof(NCFolderNr));
    }

    /// <summary>
    /// Partial load of the folder with Name, Descript1 and NCMachineNr only; the three public
    /// properties below read from it and fall back to an empty string or 0 when there is no folder.
    /// </summary>
    private NCFolder ncFolder => GetReferencedEntity(NCFolderNr, ref _ncFolder, ncf => (NCFolder)ncf.FillSomeData("Name", "Descript1", "NCMachineNr"));

    public string NCFolderName => ncFolder?.Name ?? "";
    public string NCFolderDescript1 => ncFolder?.Descript1 ?? "";
    public int NCFolderNCMachineNr => ncFolder?.NCMachineNr ?? 0;

    [DBFieldLong]
    public double Effort { get => _Effort; set => SetField(ref _Effort, value, nameof(Effort)); }
    #endregion PROPERTIES

    #region EMBEDDED PROPERTIES FROM ETAPPEN
    // Variante mit NULL Werten erlaubt, dann enthält die Datenbank einen NULL Wert, sonst ein default datetime
    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S00Date { get => _S00Date; set => SetField(ref _S00Date, value, nameof(S00Date)); }
    /// <summary>
    /// Each stage Sxx has a nullable date and a user string, all marked Copyable = false; Reset
    /// stamps S10 and nulls S20 to S80, leaving S00 as it is.
    /// </summary>
    private DateTime? _S00Date;
    [DBFieldString(Copyable = false)] public string S00User { get => _S00User; set => SetField(ref _S00User, value, nameof(S00User)); }
    private string _S00User;

    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S10Date { get => _S10Date; set => SetField(ref _S10Date, value, nameof(S10Date)); }
    private DateTime? _S10Date;
    [DBFieldString(Copyable = false)] public string S10User { get => _S10User; set => SetField(ref _S10User, value, nameof(S10User)); }
    private string _S10User;

    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S20Date { get => _S20Date; set => SetField(ref _S20Date, value, nameof(S20Date)); }
    private DateTime? _S20Date;
    [DBFieldString(Copyable = false)] public string S20User { get => _S20User; set => SetField(ref _S20User, value, nameof(S20User)); }
    private string _S20User;

    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S30Date { get => _S30Date; set => SetField(ref _S30Date, value, nameof(S30Date)); }
    private DateTime? _S30Date;
    [DBFieldString(Copyable = false)] public string S30User { get => _S30User; set => SetField(ref _S30User, value, nameof(S30User)); }
    private string _S30User;

    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S40Date { get => _S40Date; set => SetField(ref _S40Date, value, nameof(S40Date)); }
    private DateTime? _S40Date;
    [DBFieldString(Copyable = false)] public string S40User { get => _S40User; set => SetField(ref _S40User, value, nameof(S40User)); }
    private string _S40User;

    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S50Date { get => _S50Date; set => SetField(ref _S50Date, value, nameof(S50Date)); }
    private DateTime? _S50Date;
    [DBFieldString(Copyable = false)] public string S50User { get => _S50User; set => SetField(ref _S50User, value, nameof(S50User)); }
    private string _S50User;

    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S60Date { get => _S60Date; set => SetField(ref _S60Date, value, nameof(S60Date)); }
    private DateTime? _S60Date;
    [DBFieldString(Copyable = false)] public string S60User { get => _S60User; set => SetField(ref _S60User, value, nameof(S60User)); }
    private string _S60User;

    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S70Date { get => _S70Date; set => SetField(ref _S70Date, value, nameof(S70Date)); }
    private DateTime? _S70Date;
    [DBFieldString(Copyable = false)] public string S70User { get => _S70User; set => SetField(ref _S70User, value, nameof(S70User)); }
    private string _S70User;

    // Variante mit NULL Werten erlaubt, dann enthält die Datenbank einen NULL Wert, sonst ein default datetime
    [DBFieldDateTime(DefaultValue = null, Copyable = false)] public DateTime? S80Date { get => _S80Date; set => SetField(ref _S80Date, value, nameof(S80Date)); }
    /// <summary>
    /// Last stage pair; Reset clears it together with S20 to S70.
    /// </summary>
    private DateTime? _S80Date;
    [DBFieldString(Copyable = false)] public string S80User { get => _S80User; set => SetField(ref _S80User, value, nameof(S80User)); }
    private string _S80User;


    #endregion EMBEDDED PROPERTIES FROM ETAPPEN

    #region LISTS

    /// <summary>
    /// Backing list for AvailableToolDuplos, kept for the life of the job and handed the three keys
    /// again on each access.
    /// </summary>
    private readonly AvailableToolDuplosList _AvailableToolDuplos = new AvailableToolDuplosList();
    /// <summary>
    /// Created with parent id 0 and the JobId foreign column; the constructor's handler later sets
    /// ParentId to this job's id.
    /// </summary>
    private readonly ForeignEntitiesList<JobDuplos> JobDuplos = new ForeignEntitiesList<JobDuplos>(null, 0, "JobId");
    private readonly ForeignEntitiesList<JobAddOn> JobAddOns = new ForeignEntitiesList<JobAddOn>(null, 0, "JobId");

    #endregion LISTS

    #region CONSTRUCTORS
    /// <summary>
    /// This constructor registers no ID handler and does not set Status, so both child lists keep
    /// parent id 0 even if ID is assigned later.
    /// </summary>
    public Job() : base() { }

    public Job(WTDataProvider _wtdp = null, long id = 0) : base(_wtdp)
    {
      // Registered before ID is assigned so that the assignment below can already pass the id on
      // to both child lists.
      PropertyChanged += (_, args) =>
      {
        if (args.PropertyName == nameof(ID))
          JobAddOns.ParentId = JobDuplos.ParentId = IDAsInt;
      };

      ID = id;
      Status = DefaultStatus;
    }

    public override void FillDataFromSource(DataRow dr)
    {
      base.FillDataFromSource(dr);
      // Resets Changed after loading, so a freshly read row does not count as modified.
      Changed = false;
    }

    public override int DBInsert()
    {
      //store actions in the DB
      GDate = DateTime.Now;

      // Keeps a GUser already set by the caller; otherwise takes the application user's name, or
      // an empty string when there is no application user.
      if (string.IsNullOrEmpty(GUser))
        GUser = WTTechApplication.appUser?.Name ?? "";

      return base.DBInsert();
    }
    #endregion CONSTRUCTORS

    /// <summary>
    /// Duplos die nach Priorität dieses Job nutzen könnte.
    /// </summary>
    public AvailableToolDuplosList AvailableToolDuplos
      => (AvailableToolDuplosList)_AvailableToolDuplos.LoadIfParentChanged(
        ToolListNr ?? 0, MLocation?.StorageLocationId ?? 0, MLocation?.ToolCribId ?? 0);

    public override string ToString() => $"{base.ToString()}: Id={ID}, MLocationId='{MLocationId}', ToolList={ToolList}...";

    /// <summary>
    /// Single quotes in OrderNo are doubled for the SQL literal, and Id&lt;&gt;ID excludes this
    /// job, so a job never counts as its own duplicate.
    /// </summary>
    public bool AnotherJobWithSameOrderExists()
      => WTDP.ScalarExists($"SELECT TOP 1 Id FROM Jobs WHERE OrderNo='{OrderNo?.Replace("'", "''")}' AND Id<>{ID}");

    /// <summary>
    /// Remove ALL references to duplos: PosList will be empty.
    ///
    /// </summary>
    public void RemoveDuplos()
    {
      // Add-ons go first, as JobAddOn rows point at JobDuplos rows through JobDuploId.
      JobAddOns.DBRemoveAll();
      JobDuplos.DBRemoveAll();
    }

    /// <summary>
    /// Remove references to duplos present but tool not assigned: PosList will NOT be empty.
    /// This is not safe and should not be called for jobs with prepareStep: Can delete valid duplos
    /// </summary>
    protected void RemoveFreeDuplos()
    {
      // Deletes add-ons of duplos without an assigned tool first, while the JobDuplos rows used by
      // the subquery still exist.
      WTDP.ExecuteNonQuery($"DELETE FROM JobAddOn WHERE JobDuploId IN (SELECT Id FROM JobDuplos WHERE ToolListTool IS NULL AND JobId = {ID})");
      // Only duplos with ToolListTool NULL are removed; duplos with a tool assigned stay.
      WTDP.ExecuteNonQuery($"DELETE FROM JobDuplos WHERE ToolListTool IS NULL AND JobId = {ID}");
    }

    /// <summary>
    /// Resets the Jobs to allow preparation again and drops all references to duplos.
    /// This is quite a radical action. Should only be called from administrative Jobs list.
    /// </summary>
    /// <param name="Id">Job Id</param>
    public static void Reset(int Id)
    {
      /* reset the status and change the user and  the date according to the settings of 'Prep-Beg'  */
      new Job(null, Id).RemoveDuplos();

      // Remove created Tool List
      int ToolListNr = WTDataProvider.WTDP.GetScalar<int>($"SELECT PSToolListNr FROM Jobs WHERE Jobs.Id = {Id};");
      // PSToolListNr is read before the UPDATE below sets it to Null, otherwise the number would
      // be lost; a value of 0 or less skips the delete.
      if (ToolListNr > 0)
        new ToolList(null, ToolListNr).DBDelete();

      // Sets Status to WaitingForPreparation, stamps MDate, MUser and S10 with the current time
      // and user, and clears S20 to S80 and PSToolListNr.
      var query = @"UPDATE Jobs SET Status = @ResetStatus, MDate = @ResetDate, MUser = @ResetUser, " +
                                  "S10Date = @ResetDate, S10User = @ResetUser, " +
                                  "S20Date = Null, S20User = Null, S30Date = Null, S30User = Null, " +
                                  "S40Date = Null, S40User = Null, S50Date = Null, S50User = Null, " +
                                  "S60Date = Null, S60User = Null, S70Date = Null, S70User = Null, " +
                                  "S80Date = Null, S80User = Null, PSToolListNr = Null " +
                                    "WHERE Jobs.Id = @ResetJobId";
      // Parameters are bound by position, so the name array and the value array must stay in the
      // same order.
      WTDataProvider.WTDP.ExecuteNonQuery(query, new[] { "@ResetStatus", "@ResetDate", "@ResetUser", "@ResetJobId" }, new object[] { (int)JobProcessStatus.WaitingForPreparation, DateTime.Now, WTTechApplication.appUser.Name, Id });
    }
    /// <summary>
    /// Flag all Duplos in this job as 'measured', expecting that the tools will actually be measured before exposing the duplos.
    /// </summary>
    public void SetNewToolsMeasured()
      => WTDP.ExecuteNonQuery(
      WTDP.GetQuery.U_ToolDuplosMeasured(), new[] { "@MeasureDate", "@JobId" }, new object[] { DateTime.Now, ID });

    public void SetToolsLastUsed()
      => WTDP.ExecuteNonQuery(
      WTDP.GetQuery.U_ToolDuplosLastUsed(), new[] { "@LastUseDate", "@JobId" }, new object[] { DateTime.Now, ID });
  }
  /// <summary>
  /// Duplos in den Stocks. übergeordneter Stock und Toolcrib. Args: ToolListNr, StocckLocId, TCLocId
  /// </summary>
  public class AvailableToolDuplosList : Foreign3XEntitiesList<ToolDuplo>
  {
    /// <summary>
    /// The three parent keys of the base list, in order: tool list number, storage location, tool
    /// crib; AvailableToolDuplos passes them in that order, with 0 for any missing one.
    /// </summary>
    private int ToolListNr => ParentId;
    private int StorageLocationId => ParentId2;
    private int ToolCribId => ParentId3;

    public AvailableToolDuplosList(int toolListNr = 0, int storageLocationId = 0, int toolCribId = 0) : base(null, toolListNr, storageLocationId, toolCribId) { }

    protected override string GetQuery()
    {
      // Id is aliased to ID for the entity key; the remaining columns come from the ToolDuplo
      // field metadata.
      string itemsList = $"ToolDuplos.Id AS ID, {ItemDBMeta.GetFieldsAsString("", false, true, false, true)}";

      // First branch: unlocked duplos of the tool list whose CurLoc is a section directly under
      // the storage location. Second branch: duplos in sections two levels below the tool crib.
      // For example, crib 5 with stock 12 (UpLocationId 5) and section 40 (UpLocationId 12) admits
      // a duplo with CurLoc 40. UNION drops rows found by both.
      return $@"(SELECT {itemsList} " +
        @"FROM (ToolDuplos INNER JOIN ToolList ON ToolList.ToolNr = ToolDuplos.ToolNr) " +
          $@"INNER JOIN Locations AS StockSections ON StockSections.LocationId = ToolDuplos.CurLoc " +
        $@"WHERE ToolDuplos.Locked = 0 AND ToolList.ToolListNr = {ToolListNr} AND StockSections.UpLocationId = {StorageLocationId}) " +
        @"UNION " +
        $@"(SELECT {itemsList} " +
        $@"FROM ToolDuplos INNER JOIN ToolList ON ToolList.ToolNr = ToolDuplos.ToolNr " +
        $@"WHERE ToolDuplos.Locked = 0 AND ToolList.ToolListNr = {ToolListNr} AND " +
        $@"(ToolDuplos.CurLoc IN ( SELECT TCSSection.LocationId FROM Locations AS TCSSection INNER JOIN (Locations AS TCStock INNER JOIN Locations ON TCStock.UpLocationId = Locations.LocationId) ON TCSSection.UpLocationId = TCStock.LocationId " +
          $@"WHERE Locations.LocationId={ToolCribId})));";
    }
  }
}
