/*
 * Maps rows of the Locations table to entities. LocationBase holds the plain columns, references
 * to a tool crib and a job master, and lists of sub-sections, net-calculation duplos and unused
 * duplos, each keyed by LocationId. Location adds the picture BLOB with JPEG conversion and
 * existence checks against Locations, Jobs and ToolDuplos. Each list class below builds one SELECT
 * from the entity field metadata, filtered by location type, machine type, NC machine or parent
 * location, with ParentId and ParentId2 carrying the filter values.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  /// <summary>
  /// Base class for Location objects of all types except TC. Instances of the raw base class do NOT access the Picture blob.
  /// </summary>
  [DBTable("Locations", "ID", KeyName = "LocationId")]
  public class LocationBase : SimplestLocation
  {
    #region FIELDS

    protected string _Address;
    /// <summary>
    /// Sections outside the toolcrib can have a designated storage section.
    /// Toolcrib sections themselves can have a storage section.
    /// </summary>
    protected int? _StorageLocationId;
    /// <summary>
    /// Ids of the sections outside the toolcrib that have a designated storage section.
    /// or the sections in the toolcrib that have a designated storage section (same as Id)
    /// </summary>
    protected int? _ToolCribId;
    /// <summary>
    /// Cache of the tool crib location, filled with Name only.
    /// </summary>
    private SimplestLocation _ToolCrib;

    protected int? _AccountNr;
    protected int? _NCMachineNr;
    protected long _IsRevolverNr;
    protected long _Dimensions;
    protected long _RealPlaces;
    protected long _Overload;

    /// <summary>
    /// Nur für Jobs muss JobMasterId NULL sein können.
    /// Wenn also hier der Wert NULL eingetragen wird, wird für diesen Job einfach die LocationId des eben erzeugten JobMasters benutzt.
    /// </summary>
    protected int? _JobMasterId;
    /// <summary>
    /// Cache for the JobMaster resolved from JobMasterId.
    /// </summary>
    private JobMaster _JobMaster;

    protected bool _MeasuredTools;
    protected bool _JustParts;

    #endregion FIELDS

    #region PROPERTIES

    [DBFieldString]
    public string Address { get => _Address; set => SetField(ref _Address, value, nameof(Address)); }

    [DBFieldNullableLong]
    public int? StorageLocationId { get => _StorageLocationId; set => SetField(ref _StorageLocationId, value, nameof(StorageLocationId)); }

    [DBFieldNullableLong]
    public int? ToolCribId { get => _ToolCribId; set => SetField(ref _ToolCribId, value, nameof(ToolCribId)); }
    /// <summary>
    /// Fills only Name, which is all ToolCribName reads; ToolCribName is null when there is no
    /// crib.
    /// </summary>
    public SimplestLocation ToolCrib => GetReferencedEntity(ToolCribId, ref _ToolCrib, loc => (SimplestLocation)loc.FillSomeData("Name"));
    public string ToolCribName => ToolCrib?.Name;

    [DBFieldNullableLong]
    public int? AccountNr { get => _AccountNr; set => SetField(ref _AccountNr, value, nameof(AccountNr)); }

    [DBFieldNullableLong]
    public int? NCMachineNr
    {
      get => _NCMachineNr;
      set => SetField(ref _NCMachineNr, value, nameof(NCMachineNr));
    }

    [DBFieldLong]
    public long IsRevolverNr { get => _IsRevolverNr; set => SetField(ref _IsRevolverNr, value, nameof(IsRevolverNr)); }

    [DBFieldLong]
    public long Dimensions { get => _Dimensions; set => SetField(ref _Dimensions, value, nameof(Dimensions)); }

    [DBFieldLong]
    public long RealPlaces { get => _RealPlaces; set => SetField(ref _RealPlaces, value, nameof(RealPlaces)); }

    [DBFieldLong]
    public long Overload { get => _Overload; set => SetField(ref _Overload, value, nameof(Overload)); }

    [DBFieldNullableLong]
    public int? JobMasterId { get => _JobMasterId; set => SetField(ref _JobMasterId, value, nameof(JobMasterId)); }
    /// <summary>
    /// Resolved without a fill delegate, as MLocation in Job is.
    /// </summary>
    public JobMaster JobMaster => GetReferencedEntity(JobMasterId, ref _JobMaster);

    [DBFieldBool]
    public bool MeasuredTools { get => _MeasuredTools; set => SetField(ref _MeasuredTools, value, nameof(MeasuredTools)); }

    [DBFieldBool]
    public bool JustParts { get => _JustParts; set => SetField(ref _JustParts, value, nameof(JustParts)); }

    #endregion PROPERTIES

    #region LISTS
    /// <summary>
    /// Child locations matched on UpLocationId, created with parent id 0 until Sections first
    /// passes LocationId.
    /// </summary>
    private readonly ForeignEntitiesList<LocationBase> _Sections = new ForeignEntitiesList<LocationBase>(null, 0, "UpLocationId");
    /// <summary>
    /// Duplos matched on CurLoc, i.e. the duplos currently at this location.
    /// </summary>
    private readonly ForeignEntitiesList<NettoCalcDuplo> _NetoCalcDuplos = new ForeignEntitiesList<NettoCalcDuplo>(null, 0, "CurLoc");
    private readonly ToolDuploListUnusedInLocation _UnusedToolDuplos = new ToolDuploListUnusedInLocation(0);

    /// <summary>
    /// Each access hands the current LocationId to LoadIfParentChanged, so the lists follow a
    /// change of LocationId.
    /// </summary>
    public ForeignEntitiesList<LocationBase> Sections
      => (ForeignEntitiesList<LocationBase>)_Sections.LoadIfParentChanged((int)LocationId);

    public ForeignEntitiesList<NettoCalcDuplo> NettoCalcDuplos
      => (ForeignEntitiesList<NettoCalcDuplo>)_NetoCalcDuplos.LoadIfParentChanged((int)LocationId);

    public ToolDuploListUnusedInLocation UnusedToolDuplos
      => (ToolDuploListUnusedInLocation)_UnusedToolDuplos.LoadIfParentChanged((int)LocationId);
    #endregion LISTS

    #region CONSTRUCTORS
    public LocationBase() : base() { }

    public LocationBase(WTDataProvider _wtdp = null, long _activeNr = 0) : base(_wtdp, _activeNr) { }

    public override string ToString() => $"{GetType().Name} instance: LocationId={LocationId}, JobMasterID='{JobMasterId}', LocationTypeId=({LocationTypeId})";

    #endregion CONSTRUCTORS

    /// <summary>
    /// Returns the smallest LocationId of the given type, defaulting to ToolCrib, and to the
    /// default provider when wtdp is null.
    /// </summary>
    public static int GetMinLocationIdOfLocationType(WTDataProvider wtdp = null, LocationType locationType = LocationType.ToolCrib)
      => Convert.ToInt32((wtdp ?? WTDataProvider.GetDefaultInstance()).ExecuteScalar($"SELECT MIN(LocationId) FROM Locations WHERE LocationTypeId = {(int)locationType};"));
  }

  /// <summary>
  /// Since some Location objects contain BLOB that might be large, this class should generally not be used to store multiple instances in memory.
  /// Use the base class instead.
  /// </summary>
  [DBTable("Locations", "ID", KeyName = "LocationId")]
  public class Location : LocationBase
  {
    #region FIELDS

    /// <summary>
    /// Raw picture bytes; only Location maps this column, LocationBase does not.
    /// </summary>
    private byte[] _LocationPic;

    #endregion FIELDS

    #region PROPERTIES

    [DBFieldBLOB(DefaultValue = null)]
    public byte[] LocationPic { get => _LocationPic; set => SetField(ref _LocationPic, value, nameof(LocationPic)); }

    #endregion PROPERTIES

    /// <summary>
    /// Hands a fresh Location to the base CreateNew so the result carries the BLOB field, then
    /// casts it back to Location.
    /// </summary>
    public static Location CreateNew(int parentLocation, LocationType newType)
      => (Location)CreateNew(parentLocation, newType, new Location());

    #region LOCATION PIC

    public Image LocationPicImage
    {
      get
      {
        // A missing picture yields no image rather than an exception.
        if (LocationPic == null) return null;

        // The stream is left open because Image.FromStream needs it to stay available while the
        // image is in use.
        return Image.FromStream(new MemoryStream(LocationPic));
      }
      set
      {
        // Assigning null clears the stored picture.
        if (value == null) { LocationPic = null; return; }
        var mStream = new MemoryStream();
        // Every image is re-encoded as JPEG whatever its source format, so, e.g., transparency in
        // a PNG is not kept.
        value.Save(mStream, ImageFormat.Jpeg);
        LocationPic = mStream.ToArray();
      }
    }

    public bool IsCopy { get; set; } = false;
    public override void PrepareThisForCopy()
    {
      base.PrepareThisForCopy();
      // Set after the base preparation, so a prepared copy can be told apart from the original.
      IsCopy = true;
    }

    #endregion LOCATION PIC

    /// <summary>
    /// Each check fetches at most one row: sub-locations by UpLocationId, jobs by MLocationId,
    /// duplos by CurLoc.
    /// </summary>
    public bool HasSubLocations() => WTDP.ScalarExists(@"SELECT TOP 1 * FROM Locations WHERE UpLocationId = " + LocationId);
    public bool HasJobsAssigned() => WTDP.ScalarExists(@"SELECT TOP 1 * FROM Jobs WHERE MLocationId = " + LocationId);
    public bool HasDuplicatesAssigned() => WTDP.ScalarExists(@"SELECT TOP 1 * FROM ToolDuplos WHERE CurLoc = " + LocationId);


    #region CONSTRUCTORS

    public Location() : base() { }

    public Location(WTDataProvider _wtdp = null, long locationId = 0) : base(_wtdp, locationId) { }

    #endregion CONSTRUCTORS
  }

  public class AllLocationsList : EntitiesList<Location>
  {
    public AllLocationsList() : base(null) { }

    /// <summary>
    /// Loads every location with all fields, ordered by Name, then parent, then id, so same-named
    /// locations keep a stable order.
    /// </summary>
    protected override string GetQuery()
      => string.Format(@"SELECT {0} FROM {1} ORDER BY Name, UpLocationId, LocationId", ItemDBMeta.GetFieldsAsString(), ItemTableName);
  }

  /// <summary>
  /// Alle Locations vom gegebenen LocationType
  /// </summary>
  /// <param name="wtdp"></param>
  /// <param name="locType">Location Type</param>
  public class LocationsByLocationType : ForeignEntitiesList<SimplestLocation>
  {
    /// <summary>
    /// The location type is passed as ParentId and used as the filter value, not as the id of a
    /// parent row.
    /// </summary>
    public LocationsByLocationType(WTDataProvider wtdp, LocationType locType) : base(wtdp, (int)locType) { }

    protected override string GetQuery()
      => string.Format(@"SELECT {0} FROM {1} WHERE LocationTypeId={2} ORDER BY Name;", ItemDBMeta.GetFieldsAsString(), ItemTableName, ParentId);
  }

  public class LocationsByLocationTypeX2 : Foreign2XEntitiesList<SimplestLocation>
  {
    /// <summary>
    /// Both types are stored as ParentId and ParentId2 and combined with OR.
    /// </summary>
    public LocationsByLocationTypeX2(WTDataProvider wtdp, LocationType locType1, LocationType locType2) : base(wtdp, (int)locType1, (int)locType2) { }

    protected override string GetQuery()
      => string.Format(@"SELECT {0} FROM {1} WHERE LocationTypeId = {2} OR LocationTypeId = {3} ORDER BY Name;", ItemDBMeta.GetFieldsAsString(), ItemTableName, ParentId, ParentId2);
  }

  public class LocationsByLocationTypeAndMachineType : Foreign2XEntitiesList<SimplestLocation>
  {
    /// <summary>
    /// machineType is narrowed with Convert.ToInt32, which throws OverflowException beyond the int
    /// range.
    /// </summary>
    public LocationsByLocationTypeAndMachineType(WTDataProvider wtdp, LocationType locType, long machineType) : base(wtdp, (int)locType, Convert.ToInt32(machineType)) { }
    protected override string GetQuery()
      => string.Format(@"SELECT {0} FROM {1} WHERE LocationTypeId={2} AND MachineType = {3} ORDER BY Name;", ItemDBMeta.GetFieldsAsString(), ItemTableName, ParentId, ParentId2);
  }

  public class LocationsByLocationTypeAndNCMachine : Foreign2XEntitiesList<SimplestLocation>
  {
    /// <summary>
    /// The NC machine number becomes ParentId2 and is matched against NCMachineNr.
    /// </summary>
    public LocationsByLocationTypeAndNCMachine(WTDataProvider wtdp, LocationType locType, int NCMachine) : base(wtdp, (int)locType, NCMachine) { }

    protected override string GetQuery()
      => string.Format(@"SELECT {0} FROM {1} WHERE LocationTypeId={2} AND NCMachineNr = {3} ORDER BY Name;", ItemDBMeta.GetFieldsAsString(), ItemTableName, ParentId, ParentId2);
  }

  /// <summary>
  /// Daten der Sections ohne BLOB, sortiert nach Name.
  /// </summary>
  public class Sections : ForeignEntitiesList<SimplestLocation>
  {
    public Sections(WTDataProvider wtdp = null, int upLocationId = 0) : base(wtdp, upLocationId) { }

    /// <summary>
    /// Only children of Section type are returned, ordered by name and then by RealPlaces+Overload,
    /// e.g. 10 places and 2 overload sort as 12.
    /// </summary>
    protected override string GetQuery()
      => string.Format(@"SELECT {0} FROM {1} WHERE UpLocationId={2} AND LocationTypeId = {3}  ORDER BY Name, RealPlaces+Overload;",
        ItemDBMeta.GetFieldsAsString(), ItemTableName, ParentId, (int)LocationType.Section);
  }
}
