using System;
using System.Linq;
using System.Linq.Expressions;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  /// <summary>
  /// This enumeration provides information regarding filename operations in general
  /// </summary>
  public enum FILENAME_TYPE
  {
    /// <summary>
    /// undefined initialization porposal
    /// </summary>
    None = 0,
    /// <summary>
    /// indicates that there is no global filename
    /// </summary>
    NCFName = 1,
    /// <summary>
    /// indicates that filename provision is on running autonumbering
    /// </summary>
    Autonum = 2,
    /// <summary>
    /// indicates that filename provision is by NC-Program machine properties
    /// </summary>
    NPMachine = 3,
    /// <summary>
    /// indicates that filename provision is by NC-Program index provision number
    /// </summary>
    IdentIndex = 4
  }

  /// <summary>
  /// This enumeration contains applicable operations 
  /// on entity instances 
  /// throughput the application in relation to prescripted
  /// application rules and appllicative value theme 
  /// </summary>
  public enum DAction : int
  {
    /// <summary>
    /// This property indicates the an operational mean is not known 
    /// (entry point behaviour for any object instance) 
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// Indicates that operation for the target concerns object creation means
    /// and it is assumed that the object is not existing yet
    /// </summary>
    Create = 1,
    /// <summary>
    /// Indicates that operation for the target concerns object unload means
    /// and it is assumed that the object is existing 
    /// </summary>
    Unload = 2,
    /// <summary>
    /// Indicates that operation for the target concerns object load means
    /// and it is assumed that the object is not existing yet
    /// </summary>
    Load = 3,
    /// <summary>
    /// Indicates that operation for the target concerns object leave means
    /// and it is assumed that the object is existing 
    /// </summary>
    Leave = 4,
    /// <summary>
    /// Indicates that an object does not allow load actions
    /// (following SQLCE-specific constrains this indication pertain for current xxx by default) 
    /// </summary>
    NotLoadable = 5,
    /// <summary>
    /// Indicates that an object is essentially not existing
    /// </summary>
    Absent = 6,
    /// <summary>
    /// indicates that an object is to be and has been rebuilt
    /// </summary>
    Rebuild = 7
  }

  /// <summary>
  /// This property holds indications which servers relate to
  /// which operations needs to be processed thru.
  /// </summary>
  public enum INTERNAL_SERVER_TYPE : int
  {
    /// <summary>
    /// Indicates that a type is currently not known/undefined
    /// </summary>
    UNDEFINED = 0,
    /// <summary>
    /// Refers to the internal NC/CNC editor has been operated alternatively to any external option
    /// </summary>
    NC_CODE = 1,
    /// <summary>
    /// Refers to the mainframe/internal application means specific format, such that it can be
    /// operated by some external server means specific operation context
    /// </summary>
    WZL = 2
  }

  public enum NC_FILENAME_ERROR : int
  {
    UNDEFINED = 0,
    INCONSISTENT_FILENAME = 1,
    NCLANG_MSGS_MIN = 27,
    FILENAME_TOO_LONG = NCLANG_MSGS_MIN,
    FILENAME_TOO_SHORT,
    NCLANG_MSGS_MAX = FILENAME_TOO_SHORT
  }

  /// <summary>
  /// Property 'PortType' occurs for table 'DATAPORT' in two states
  ///  equal 'In' for a DATAPORT instance, that is defined for a machine
  ///  equal 'Out' for a DATAPORT instance, that is defined for either a tool or a point of 'type 5'
  ///  the second enumeration says, that the enumeration really starts from zero 
  ///  which may be important to know for database import
  /// </summary>
  public enum PORT_TYPE : short
  {
    In,
    Out
  }

  /// <summary>
  /// Collection of possible control overview classifications for control objects
  /// </summary>
  public enum MarkColor : int
  {
    Green, //Normaler Zyklus (für NC geeignet)
    Yellow, //Programm prüfen (für NC geeignet)
    Red, //Programm nicht verwenden (für NC nicht geeignet)
    Gray //Tools from other companies
  }

  public enum PartsValidationScope
  {
    Generic,
    Loose,
    Direct
  }

  /// <summary>
  /// commission states activity
  /// </summary>
  public enum CommissionStates : short // Flags
  {
    Done, Active = 2
  }

  public enum WTActionStates : short
  {
    None = -1,
    Done = 0,
    Planned = 1,
    Active = 2
  }

  public enum WTActionTypes : int
  {
    Issue = 1,
    Return = 2,
    Purchase = 3,
    Receive = 4,
    IncreaseInventory = 5,
    ReduceInventory = 6,
    Cancel = 7,
    Extra = 8,
    Transfer = 9,
    Pass = 10,
    Scrap = 11,
    Service = 12
  }

  public enum ActionDirection : int
  {
    ToAccount = 1,
    FromAccount = 2
  }

  /// <summary>
  /// Calculation base for jobtime calculations
  /// </summary>
  public enum TrackMethods : int
  {
    /// <summary>
    /// based on the drilling operation
    /// </summary>
    Evaluation = 0,
    /// <summary>
    /// based on the drilling cross operation
    /// </summary>
    Production = 1
  }

  /// <summary>
  /// calculation modes for jobtime calculations
  /// </summary>
  public enum TrackModes : int
  {
    None = 0,
    ISO = 1,
    FDA = 2,
    Manual = 3,
    ClosedWorld = 4
  }

  /// <summary>
  /// Refers to the content layout for a job time calculation entry
  /// </summary>
  public enum JTNr : int
  {
    easy = 1,
    brutto = 2,
    netto = 3,
    full = 4,
  }

  [Flags]
  public enum OperationTypes : int
  {
    Undefined = 0,
    Drilling = 1,
    Lathe = 2,
    Reaming = 4,
    Screw = 8,
    Drillout = 16,
    Planen = 32,
    Milling = 64
  }

  public enum NCVerb : int
  {
    None = 0,
    Edit = 1,
    Save = 2,
    Read = 3,
    Send = 4,
    Copy = 5,
    Delete = 6,
    Print = 7,
    Browse = 8,
    Add = 10,
    Rename = 13,
    Special = 14,
    Compare = 15,
    RCChange = 16,
    RCNew = 17,
    ToRCType = 18,
    BrowseDnD = 19
  }

  public enum CompareLanguageEntriesBy : int
  {
    Key = 0,
    KeyAndContent = 1,
    ByKey = Key
  }

  /// <summary>
  /// signs up, how comm data records are structured
  /// </summary>
  public enum COMM_HANDLING : short
  {
    fromBuffer = 0,
    fromFile = 1
  } // COMM_HANDLING

  /// <summary>
  /// This enumeration is relevant for the processing
  /// of write/save actions (includes via Database object provided methods) 
  /// for powerful generic database bound/mapped object types
  /// this primary purpose is to provide interaction to avoid classification
  /// failures when saveing data from foreign databases
  /// </summary>
  public enum LogisticsSortOrder : short
  {
    /// <summary>
    /// the default save action only sorts-out actions which are to be disregarded
    /// by catalog save actions because of a corresponding version in its offer
    /// </summary>
    None = 0,
    /// <summary>
    /// trigger the additional ordering by catalog ID wich is of course relevant
    /// only for actions on entities which owns a catalog ID property
    /// </summary>
    ID = 1,
    /// <summary>
    /// trigger the additional ordering by Caption which is of course relevant
    /// only for actions on entities which owns a Caption property
    /// </summary>
    Caption = 2,
    /// <summary>
    /// trigger the additional ordering by catalog ID wich is of course relevant
    /// only for actions on entities which owns a catalog ID property (in descending order)
    /// </summary>
    ID_Desc = 3
  }

  /// <summary>
  /// Marker interface for hoeters which are owned either by machine or tooling context
  /// </summary>
  public interface IHasOwner
  {
    int ID { get; set; }
    int NrAsInt { get; set; }
    short OwnerNr { get;set ; }
    Base.WTDataProvider WTDP { get; set; }
    string TableName { get; }
  }

  /// <summary>
  /// marker interface for specific entity handling
  /// </summary>
  public interface ITraceble
  {
    void Init();
    void Add(string trace, params object[] args);
    string Text { get; }
  }

  /// <summary>
  /// Marker interface determines that an entity is updatable from the catalog
  /// </summary>
  public interface IUpdatableFromCat
  {
#pragma warning disable BN1000 // Custom DataBound classes do not accept an int as identifier type
    /// <summary>
    /// creates and reveals an entity specific by data provider instance and identifier type int
    /// </summary>
    /// <param name="wtdp">data provider instance to be used</param>
    /// <param name="keyvalue">valid entity mapped value – int</param>
    /// <returns>a valid instance or on error - null</returns>
    Base.WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue);
#pragma warning restore BN1000 // Custom DataBound classes do not accept an int as identifier type
    /// <summary>
    /// updates an entity specific data record
    /// </summary>
    /// <param name="dr">a data row af database entry</param>
    void FillDataFromCatalog(System.Data.DataRow dr);
    /// <summary>
    /// replaces an entity specific data record on actions, the PK fiels does not relate to a rval
    /// </summary>
    /// <param name="dr">a data row of a database entry with PK fields set to an rval value</param>
    void ReplaceDataFromCatalog(System.Data.DataRow dr);
  }

  public enum WTAccountTypes : int
  {
    NotDefined, InStock, InUse, Ordered, Unavailable, SortedOut,
    Stock = InStock
  }

  public enum DuploRelationType : int
  {
    None = 0
  ,
    Assemble = 1
  ,
    Disassemble = 2
  ,
    Move = 3
  ,
    Sibling = 4
  }
} // namespace GalviDex.Platform.WTEntities
