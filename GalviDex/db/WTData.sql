-- WTData.mdb: the back-end file (SQLite stand-in for the Access/Jet back-end), reached from
-- LanriNor.mde through its WTData link. Made by stubs/jet/makedb.sh:
--     sqlite3 <dir>/WTData.mdb < GalviDex/db/WTData.sql
-- Only the tables the program's jobs read or write, with the columns that the
-- entities map ([DBField...] properties, src/Platform/WTEntities, src/Platform/Logistics) and
-- that the list queries, facades and settings classes name.
-- Types as Jet declares them: TEXT(n) Text, LONGTEXT Memo, INTEGER Long, SMALLINT Integer,
-- REAL Single, DOUBLE Double, BIT Yes/No, DATETIME Date/Time, LONGBINARY OLE Object.
-- Keys: "INTEGER PRIMARY KEY AUTOINCREMENT" where Jet has an AutoNumber (the entity leaves the key
-- out of its INSERT: Autonumber=true on a WTDataBound key, or a WTEntity whose Nr is not
-- selectable, then re-reads MAX(key)); "INTEGER PRIMARY KEY" where the code sets the key itself
-- (MAX+1 of WTDataBoundWithNumNoAutoKey/ToolAndPartBase, MIN-1 of Materials, OwnerNr*65536+Nr of
-- FKOwner, or the key is inserted by a WTDataBoundWithNoAutoKey descriptor).
-- Yes/No values are stored as Jet stores them, True -1 and False 0 (the code tests =0 / <>0).
-- Text columns compare without regard to case (COLLATE NOCASE), as Jet's do.

-- ======================================================================================
-- Version
-- ======================================================================================

-- WTDataProvider.GetVersionDateAndLanguage (Base/GalviDex.Base.cs:238):
--   SELECT MainVersion, Version, Release, [Language] FROM WTData; entity WTData (Extensions.cs:608).
-- MainVersion must stay INTEGER: DBMetaSchemaConfigReader.IsOracle (:88-101) is true only for Decimal.
-- AppSettings/AppUserSettings build views "SELECT '...' AS X FROM WTData", so it keeps exactly one row.
CREATE TABLE WTData (
    MainVersion            INTEGER,
    Version                INTEGER,
    Release                DATETIME,
    [Language]             TEXT(10) COLLATE NOCASE
);

INSERT INTO WTData (MainVersion, Version, Release, [Language]) VALUES (1, 0, '2024-01-01 00:00:00', 'en-US');

-- ======================================================================================
-- Users, roles, rights, sites, licences
-- ======================================================================================

-- Entity AppUser (AppUserId Autonumber, Name, PHash); AppUsers.cs:12, AppUserRoleUsers.cs:12.
CREATE TABLE AppUsers (
    AppUserId              INTEGER PRIMARY KEY AUTOINCREMENT,
    Name                   TEXT(50) COLLATE NOCASE,
    PHash                  TEXT(50) COLLATE NOCASE
);

-- Entity AppUserRole (UserRoleId Autonumber, UserRole); AppRoles.cs:12, SiteRoles.cs:11.
CREATE TABLE AppUserRoles (
    UserRoleId             INTEGER PRIMARY KEY AUTOINCREMENT,
    UserRole               TEXT(50) COLLATE NOCASE
);

-- Users in roles: AppUserRoles.cs:17-30, AppUserRoleUsers.cs:17-28; cascade of AppUser/AppUserRole.
CREATE TABLE AppUserRoleLinks (
    AppUserId              INTEGER NOT NULL,
    UserRoleId             INTEGER NOT NULL,
    PRIMARY KEY (AppUserId, UserRoleId)
);

-- Entity AppUserRight (AppRightId Autonumber, Name, Description); GetRightByName (AppUserRight.cs:35).
CREATE TABLE AppUserRights (
    AppRightId             INTEGER PRIMARY KEY AUTOINCREMENT,
    Name                   TEXT(50) COLLATE NOCASE,
    Description            TEXT(255) COLLATE NOCASE
);

-- Rights of roles: AppUserRights.cs:10-33, AppRoles.cs:16, AppUser.GetRight.
CREATE TABLE AppRoleRightLinks (
    UserRoleId             INTEGER NOT NULL,
    AppRightId             INTEGER NOT NULL,
    PRIMARY KEY (UserRoleId, AppRightId)
);

-- Entity Site (WTDataBoundWithNumNoAutoKey: Nr = MAX+1); Site.cs:16-212.
CREATE TABLE Sites (
    Nr                     INTEGER PRIMARY KEY,
    Name                   TEXT(50) COLLATE NOCASE
);

-- Roles of sites: SiteRoles.cs, NoSiteRoles.cs, RoleSites.cs; cascade of AppUserRole.
CREATE TABLE SiteUserRoleLinks (
    UserRoleId             INTEGER NOT NULL,
    SiteNr                 INTEGER NOT NULL,
    PRIMARY KEY (UserRoleId, SiteNr)
);

-- Entity Licenses (NumNoAutoKey) and ModuleLicense.refresh (ModuleLicense.cs:267). Stays empty:
-- no licence is registered.
CREATE TABLE Licenses (
    Nr                     INTEGER PRIMARY KEY,
    DisplayName            TEXT(255) COLLATE NOCASE,
    Lic                    TEXT(255) COLLATE NOCASE,
    HLID                   TEXT(8) COLLATE NOCASE,
    ECLic                  LONGBINARY,
    V                      INTEGER
);

-- ======================================================================================
-- Settings (Base/WTSettings.cs, AppSettings.cs, AppUserSettings.cs, AppUserSelections.cs)
-- ======================================================================================

-- SELECT [ValC|ValB|ValL] AS X FROM [AppSettings] WHERE Setting='X'; UPDATE ... SET ValX=@SettingVal;
-- INSERT INTO AppSettings ([Setting], ValX) VALUES('X', @SettingVal).
CREATE TABLE AppSettings (
    Setting                TEXT(50) COLLATE NOCASE NOT NULL,
    ValC                   TEXT(255) COLLATE NOCASE,
    ValB                   BIT,
    ValL                   INTEGER,
    PRIMARY KEY (Setting)
);

-- User-dependent settings (WTSettings with AppUserId); emptied by DBRemoveAll / the AppUser cascade.
CREATE TABLE AppUserSettings (
    AppUserId              INTEGER NOT NULL,
    Setting                TEXT(50) COLLATE NOCASE NOT NULL,
    ValC                   TEXT(255) COLLATE NOCASE,
    ValB                   BIT,
    ValL                   INTEGER,
    PRIMARY KEY (AppUserId, Setting)
);

-- User selections (Mode = Selection); emptied by DBRemoveAll / the AppUser cascade.
CREATE TABLE AppUserSelections (
    AppUserId              INTEGER NOT NULL,
    Selection              TEXT(50) COLLATE NOCASE NOT NULL,
    ValC                   TEXT(255) COLLATE NOCASE,
    ValB                   BIT,
    ValL                   INTEGER,
    PRIMARY KEY (AppUserId, Selection)
);

-- ======================================================================================
-- Per-session ID lists (Platform/WTEntities/WTID.cs): print/report, export
-- ======================================================================================

-- Entity WTDIDListEntry: ID is the listed item's key, so it repeats across sessions (WTGUID): no PK.
CREATE TABLE WTDIDList (
    ID                     INTEGER,
    AppUserId              INTEGER,
    Param1                 TEXT(255) COLLATE NOCASE,
    Param2                 TEXT(255) COLLATE NOCASE,
    Param3                 TEXT(255) COLLATE NOCASE,
    WTGUID                 TEXT(50) COLLATE NOCASE,
    PTS                    DATETIME
);

-- Entity WTDNCTextFileEntry: Nr = MAX(Nr)+1 per WTGUID, so no PK. Cleared with WTDIDList per session.
CREATE TABLE WTDNCTextFile (
    Nr                     INTEGER,
    TextLine               TEXT(255) COLLATE NOCASE,
    WTGUID                 TEXT(50) COLLATE NOCASE,
    PTS                    DATETIME
);

-- ======================================================================================
-- Logistics: accounts, actions, stock (logistics setup, accounts and actions)
-- ======================================================================================

-- Entity Account (WTEntity, identity Nr).
CREATE TABLE Accounts (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    AccountTypeNr          INTEGER,
    Caption                TEXT(50) COLLATE NOCASE,
    SiteNr                 INTEGER
);

-- Entity ActionType; Nr = WTActionTypes 1..12 (WTEntitySettings.cs:161), Color an OLE colour.
CREATE TABLE ActionTypes (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Caption                TEXT(50) COLLATE NOCASE,
    Color                  INTEGER
);

-- Entity ActionBase/Action (Action.cs:9-180); the other properties of Action, TransactionItem and
-- AvailablePart (Caption, UNr, Descript, Amount, ...) are joined or aliased, not columns.
CREATE TABLE Actions (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    TID                    INTEGER,
    ActionTypeNr           INTEGER,
    AccountNrFrom          INTEGER,
    AccountNrTo            INTEGER,
    PartID                 INTEGER,
    DateStart              DATETIME,
    DateEnd                DATETIME,
    UserName               TEXT(50) COLLATE NOCASE,
    State                  SMALLINT,
    [Text]                 TEXT(255) COLLATE NOCASE,
    AddressNr              INTEGER,
    CommissionNr           INTEGER,
    MID                    TEXT(50) COLLATE NOCASE,
    [Value]                INTEGER,
    Debit                  INTEGER,
    Price                  REAL
);

-- Entity AddressType.
CREATE TABLE Addresses (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Caption                TEXT(50) COLLATE NOCASE,
    Address                TEXT(255) COLLATE NOCASE,
    Tel                    TEXT(50) COLLATE NOCASE,
    Fax                    TEXT(50) COLLATE NOCASE,
    EMail                  TEXT(100) COLLATE NOCASE,
    [Text]                 LONGTEXT COLLATE NOCASE,
    Rem                    TEXT(255) COLLATE NOCASE
);

-- Entity Commission; Caption's size is read back through FieldProperties (Commission.cs:36).
CREATE TABLE Commissions (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Caption                TEXT(50) COLLATE NOCASE,
    Subject                TEXT(255) COLLATE NOCASE,
    AddressNr              INTEGER,
    [Text]                 LONGTEXT COLLATE NOCASE,
    DateStart              DATETIME,
    DateEnd                DATETIME,
    State                  SMALLINT
);

-- Entity RoleActionAccount; cascade of AppUserRole.
CREATE TABLE RoleActionAccounts (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    ActionTypeNr           INTEGER,
    UserRoleId             INTEGER,
    AccountNrFrom          INTEGER,
    AccountNrTo            INTEGER,
    Caption                TEXT(50) COLLATE NOCASE
);

-- Entity SitePart (compound key SiteNr, PartID); DSpan holds seconds (DBFieldTimeSpan).
CREATE TABLE SiteParts (
    SiteNr                 INTEGER NOT NULL,
    PartID                 INTEGER NOT NULL,
    OrderMin               SMALLINT,
    OrderMax               SMALLINT,
    OrderQuant             SMALLINT,
    Stock                  SMALLINT,
    Available              SMALLINT,
    Place                  TEXT(50) COLLATE NOCASE,
    Price                  REAL,
    DSpan                  REAL,
    Preferred              BIT,
    PSUsed                 BIT,
    PRIMARY KEY (SiteNr, PartID)
);

-- ======================================================================================
-- Parts (components): stock, catalog import
-- ======================================================================================

-- Union of the Parts entities (Part, ToolAndPartBase, PartData, PartPrice, PartCutter, ...).
-- ID is set by the code (ToolAndPartBase MAX+1, FKOwner OwnerNr*65536+Nr).
CREATE TABLE Parts (
    ID                     INTEGER PRIMARY KEY,
    OwnerNr                SMALLINT,
    Nr                     INTEGER,
    GroupID                INTEGER,
    PartPicID              INTEGER,
    MaskNr                 SMALLINT,
    MasksSubNr             SMALLINT,
    UNr                    INTEGER,
    UClass                 INTEGER,
    MID                    TEXT(50) COLLATE NOCASE,
    UID                    TEXT(50) COLLATE NOCASE,
    Descript               TEXT(255) COLLATE NOCASE,
    Design                 TEXT(50) COLLATE NOCASE,
    Sort                   TEXT(50) COLLATE NOCASE,
    KeyWord                TEXT(255) COLLATE NOCASE,
    Adapt                  TEXT(50) COLLATE NOCASE,
    NonMetric              BIT,
    DMC                    REAL,
    Teeth                  SMALLINT,
    CWidth                 REAL,
    ZMin                   REAL,
    OPrice                 REAL,
    OStock                 TEXT(50) COLLATE NOCASE,
    DINNorm                TEXT(50) COLLATE NOCASE,
    Rem1                   TEXT(255) COLLATE NOCASE,
    Rem2                   TEXT(255) COLLATE NOCASE,
    OStandard              BIT,
    OUnit                  TEXT(20) COLLATE NOCASE,
    OQuant                 SMALLINT,
    OText                  TEXT(255) COLLATE NOCASE,
    URem                   TEXT(255) COLLATE NOCASE,
    UActiv                 BIT,
    Standard               BIT,
    AddOn                  BIT,
    NameGiving             BIT,
    Adapter                BIT,
    Clutch                 BIT,
    MultiC                 BIT,
    MatchC1                INTEGER,
    MatchCMode1            SMALLINT,
    MatchCMin1             REAL,
    MatchCMax1             REAL,
    MatchC2                INTEGER,
    MatchCMode2            SMALLINT,
    MatchCMin2             REAL,
    MatchCMax2             REAL,
    MatchC3                INTEGER,
    MatchCMode3            SMALLINT,
    MatchCMin3             REAL,
    MatchCMax3             REAL,
    Following              SMALLINT,
    MatchM1                INTEGER,
    MatchMMode1            SMALLINT,
    MatchSize1             REAL,
    ISONorm                TEXT(50) COLLATE NOCASE,
    How                    TEXT(255) COLLATE NOCASE,
    AdjDM                  BIT,
    DMChange               BIT,
    DMMin                  REAL,
    DMMax                  REAL,
    Length                 REAL,
    ZInfluence             REAL,
    AdjZ                   BIT,
    ZMax                   REAL,
    XInfluence             REAL,
    AdjArc                 BIT,
    CMainArc               REAL,
    CFreeArc               REAL,
    CArc                   REAL,
    ArcInfluence           SMALLINT,
    DMConflict             REAL,
    ZConflict              REAL,
    DMNose                 REAL,
    ZNose                  REAL,
    Weight                 REAL,
    Sense                  SMALLINT,
    Coolent                BIT,
    CenterCut              BIT,
    U1                     TEXT(255) COLLATE NOCASE,
    U2                     TEXT(255) COLLATE NOCASE,
    U3                     TEXT(255) COLLATE NOCASE,
    U4                     TEXT(255) COLLATE NOCASE,
    U5                     TEXT(255) COLLATE NOCASE,
    U6                     TEXT(255) COLLATE NOCASE,
    U7                     TEXT(255) COLLATE NOCASE,
    U8                     TEXT(255) COLLATE NOCASE,
    U9                     TEXT(255) COLLATE NOCASE,
    O1                     REAL,
    O2                     REAL,
    O3                     REAL,
    O4                     REAL,
    O5                     REAL,
    O6                     TEXT(255) COLLATE NOCASE,
    O7                     TEXT(255) COLLATE NOCASE,
    O8                     TEXT(255) COLLATE NOCASE,
    O9                     TEXT(255) COLLATE NOCASE,
    GDate                  DATETIME,
    GSign                  TEXT(50) COLLATE NOCASE,
    Cutter                 BIT,
    UMDate                 DATETIME,
    USign                  TEXT(50) COLLATE NOCASE,
    MeasurePoint           BIT,
    SpinArc                REAL,
    SpinDir                SMALLINT,
    NeckDia                REAL,
    UseLength              REAL,
    InfoLink1              TEXT(255) COLLATE NOCASE,
    InfoLink2              TEXT(255) COLLATE NOCASE,
    InfoLink3              TEXT(255) COLLATE NOCASE,
    WearPart               SMALLINT,
    PackageSize            SMALLINT,
    IsUnique               BIT,
    YInfluence             REAL,
    ArcInfluenceX          SMALLINT,
    ArcInfluenceZ          SMALLINT,
    InfoLink               TEXT(255) COLLATE NOCASE,
    CLength                REAL,
    CRadius                REAL
);

-- ======================================================================================
-- Materials, material classification and the class picker (ClassSearch)
-- ======================================================================================

-- MatGroupsDGV (LanriNorForms.cs:198); catalog import keeps Nr.
CREATE TABLE MatGroups1 (
    Nr                     INTEGER PRIMARY KEY,
    Pos                    SMALLINT,
    Description            TEXT(50) COLLATE NOCASE
);

-- MatGroups2DGV (LanriNorForms.cs:209).
CREATE TABLE MatGroups2 (
    Nr                     INTEGER PRIMARY KEY,
    Pos                    SMALLINT,
    Description            TEXT(50) COLLATE NOCASE,
    MatGroup1Nr            INTEGER
);

-- Entity MatClass (WTEntity, identity Nr) + MatGroup2Nr, Pos of MatClassesDGV (LanriNorForms.cs:222).
-- DMC = Pos of group 1, group 2 and class, one character each (MaterialForm.cs:222-232).
CREATE TABLE MatClasses (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    MatGroup2Nr            INTEGER,
    Pos                    SMALLINT,
    Description            TEXT(50) COLLATE NOCASE,
    Quality                TEXT(50) COLLATE NOCASE,
    DMC                    TEXT(10) COLLATE NOCASE
);

-- Entity Material/MaterialBase; Nr set by the code (MIN-1 for the master owner, else MAX+1).
-- Lengths as EditMaterialForm caps them (EditMaterialForm.cs:61-75).
CREATE TABLE Materials (
    Nr                     INTEGER PRIMARY KEY,
    MatClassNr             INTEGER,
    Description            TEXT(30) COLLATE NOCASE,
    Quality                TEXT(30) COLLATE NOCASE,
    StNr                   TEXT(20) COLLATE NOCASE,
    DIN                    TEXT(20) COLLATE NOCASE,
    AFNOR                  TEXT(20) COLLATE NOCASE,
    BS                     TEXT(20) COLLATE NOCASE,
    UNI                    TEXT(20) COLLATE NOCASE,
    JIS                    TEXT(20) COLLATE NOCASE,
    SS                     TEXT(20) COLLATE NOCASE,
    GOST                   TEXT(20) COLLATE NOCASE,
    UNS                    TEXT(20) COLLATE NOCASE,
    USA                    TEXT(20) COLLATE NOCASE,
    [User]                 TEXT(20) COLLATE NOCASE
);

-- Entity NoteTools (NoteBase: Nr = the tool's Nr, NoteText), written by WTEntityForm.EditNote.
CREATE TABLE NoteTools (
    Nr                     INTEGER PRIMARY KEY,
    NoteText               LONGTEXT COLLATE NOCASE
);

-- Entity ClassGroup1; ClassGroup1.cs:52.
CREATE TABLE ClassGroups1 (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Name                   TEXT(50) COLLATE NOCASE
);

-- Entity ClassGroup2; ClassGroups2List (ClassGroup1.cs:63).
CREATE TABLE ClassGroups2 (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Name                   TEXT(50) COLLATE NOCASE,
    ClassGroup1Nr          INTEGER
);

-- Entity Class; ClassesList.cs:13,26, WTClassesDataGridView.cs:17.
CREATE TABLE Classes (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Name                   TEXT(50) COLLATE NOCASE,
    Comment                TEXT(255) COLLATE NOCASE,
    ClassGroup2Nr          INTEGER
);

-- ======================================================================================
-- Catalog data: owners, groups, pictures, match codes, masks, part defaults
-- (experts, part defaults, pickers, catalog import, pictures)
-- ======================================================================================

-- Entity Owner/OwnerBase (NoAutoKey: Nr inserted, 1 = the maker); experts: Owner.Expert<>0
-- (WTGenericQueryProvider.cs:512); OwnersForCatalogs (SelectOwnerForm) joins Groups.
CREATE TABLE Owner (
    Nr                     INTEGER PRIMARY KEY,
    Description            TEXT(50) COLLATE NOCASE,
    OName                  TEXT(50) COLLATE NOCASE,
    ODate                  DATETIME,
    DName                  TEXT(50) COLLATE NOCASE,
    OAddr1                 TEXT(255) COLLATE NOCASE,
    OAddr2                 TEXT(255) COLLATE NOCASE,
    OAddr3                 TEXT(255) COLLATE NOCASE,
    OAddr4                 TEXT(255) COLLATE NOCASE,
    OTel                   TEXT(50) COLLATE NOCASE,
    OFax                   TEXT(50) COLLATE NOCASE,
    DAddr1                 TEXT(255) COLLATE NOCASE,
    DAddr2                 TEXT(255) COLLATE NOCASE,
    DAddr3                 TEXT(255) COLLATE NOCASE,
    DAddr4                 TEXT(255) COLLATE NOCASE,
    DTel                   TEXT(50) COLLATE NOCASE,
    DFax                   TEXT(50) COLLATE NOCASE,
    DCond                  TEXT(255) COLLATE NOCASE,
    PriceDate              DATETIME,
    [Currency]             TEXT(10) COLLATE NOCASE,
    Expert                 BIT,
    URL                    TEXT(255) COLLATE NOCASE,
    OEmail                 TEXT(100) COLLATE NOCASE
);

-- Entity Group/GroupBase (FKOwner: ID = OwnerNr*65536+Nr; GroupID NULL = upper group).
-- Pos is read as Int16 (Group.cs:229), OwnerNr feeds a short property.
CREATE TABLE Groups (
    ID                     INTEGER PRIMARY KEY,
    OwnerNr                SMALLINT,
    Nr                     INTEGER,
    GroupID                INTEGER,
    Pos                    SMALLINT,
    Name1                  TEXT(100) COLLATE NOCASE,
    Name2                  TEXT(100) COLLATE NOCASE,
    Rem1                   TEXT(255) COLLATE NOCASE,
    Rem2                   TEXT(255) COLLATE NOCASE,
    Active                 BIT,
    UpperGroup             BIT,
    Pic                    LONGBINARY
);

-- Entity PartPic/PartPicBase (FKOwner key).
CREATE TABLE PartPics (
    ID                     INTEGER PRIMARY KEY,
    OwnerNr                SMALLINT,
    Nr                     INTEGER,
    Name1                  TEXT(100) COLLATE NOCASE,
    Name2                  TEXT(100) COLLATE NOCASE,
    DXFFullFileName        TEXT(255) COLLATE NOCASE,
    MDate                  DATETIME,
    PicDetail              LONGBINARY,
    PicDraft1              LONGBINARY,
    PicDraft2              LONGBINARY,
    PartShape              LONGBINARY,
    Ref1X                  REAL,
    Ref1Z                  REAL,
    Size1X                 REAL,
    Size1Z                 REAL,
    Ref2X                  REAL,
    Ref2Z                  REAL,
    Size2X                 REAL,
    Size2Z                 REAL,
    RefLength1             REAL,
    RefLength2             REAL
);

-- Entity MatchCode (FKOwner key).
CREATE TABLE MatchCodes (
    ID                     INTEGER PRIMARY KEY,
    OwnerNr                SMALLINT,
    Nr                     INTEGER,
    Code                   TEXT(50) COLLATE NOCASE,
    [Text]                 TEXT(255) COLLATE NOCASE
);

-- Entity Mask/MaskBase (NoAutoKey: Nr inserted); the ...Cmt columns are field captions.
CREATE TABLE Masks (
    Nr                     INTEGER PRIMARY KEY,
    Code                   TEXT(20) COLLATE NOCASE,
    [Text]                 TEXT(100) COLLATE NOCASE,
    AdaptCmt               TEXT(255) COLLATE NOCASE,
    AdapterCmt             TEXT(255) COLLATE NOCASE,
    AddOnCmt               TEXT(255) COLLATE NOCASE,
    AdjArcCmt              TEXT(255) COLLATE NOCASE,
    AdjDMCmt               TEXT(255) COLLATE NOCASE,
    AdjZCmt                TEXT(255) COLLATE NOCASE,
    ArcInfluenceCmt        TEXT(255) COLLATE NOCASE,
    CArcCmt                TEXT(255) COLLATE NOCASE,
    CFreeArcCmt            TEXT(255) COLLATE NOCASE,
    CLengthCmt             TEXT(255) COLLATE NOCASE,
    ClutchCmt              TEXT(255) COLLATE NOCASE,
    CMainArcCmt            TEXT(255) COLLATE NOCASE,
    CoolentCmt             TEXT(255) COLLATE NOCASE,
    CRadiusCmt             TEXT(255) COLLATE NOCASE,
    CutterCmt              TEXT(255) COLLATE NOCASE,
    CWidthCmt              TEXT(255) COLLATE NOCASE,
    DesignCmt              TEXT(255) COLLATE NOCASE,
    DMCCmt                 TEXT(255) COLLATE NOCASE,
    DMChangeCmt            TEXT(255) COLLATE NOCASE,
    DMConflictCmt          TEXT(255) COLLATE NOCASE,
    DMMaxCmt               TEXT(255) COLLATE NOCASE,
    DMMinCmt               TEXT(255) COLLATE NOCASE,
    DMNoseCmt              TEXT(255) COLLATE NOCASE,
    KeyWordCmt             TEXT(255) COLLATE NOCASE,
    LengthCmt              TEXT(255) COLLATE NOCASE,
    MatchCCmt              TEXT(255) COLLATE NOCASE,
    MIDCmt                 TEXT(255) COLLATE NOCASE,
    MultiCCmt              TEXT(255) COLLATE NOCASE,
    NameGivingCmt          TEXT(255) COLLATE NOCASE,
    NeckDiaCmt             TEXT(255) COLLATE NOCASE,
    SenseCmt               TEXT(255) COLLATE NOCASE,
    SortCmt                TEXT(255) COLLATE NOCASE,
    SpinArcCmt             TEXT(255) COLLATE NOCASE,
    SpinDirCmt             TEXT(255) COLLATE NOCASE,
    StandardCmt            TEXT(255) COLLATE NOCASE,
    TeethCmt               TEXT(255) COLLATE NOCASE,
    U1Cmt                  TEXT(255) COLLATE NOCASE,
    U2Cmt                  TEXT(255) COLLATE NOCASE,
    U3Cmt                  TEXT(255) COLLATE NOCASE,
    U4Cmt                  TEXT(255) COLLATE NOCASE,
    U5Cmt                  TEXT(255) COLLATE NOCASE,
    U6Cmt                  TEXT(255) COLLATE NOCASE,
    U7Cmt                  TEXT(255) COLLATE NOCASE,
    U8Cmt                  TEXT(255) COLLATE NOCASE,
    U9Cmt                  TEXT(255) COLLATE NOCASE,
    UseLengthCmt           TEXT(255) COLLATE NOCASE,
    XInfluenceCmt          TEXT(255) COLLATE NOCASE,
    ZConflictCmt           TEXT(255) COLLATE NOCASE,
    ZInfluenceCmt          TEXT(255) COLLATE NOCASE,
    ZMaxCmt                TEXT(255) COLLATE NOCASE,
    ZMinCmt                TEXT(255) COLLATE NOCASE,
    ZNoseCmt               TEXT(255) COLLATE NOCASE
);

-- Entity MasksSub (NoAutoKey: Nr inserted); MaskSubSelectForm.cs:51, MaskSelectForm.cs:70.
CREATE TABLE MasksSub (
    Nr                     SMALLINT PRIMARY KEY,
    MaskNr                 SMALLINT,
    MasksSubCode           TEXT(20) COLLATE NOCASE,
    MasksSubPic            LONGBINARY
);

-- Entity PartsDefaults (NoAutoKey: Nr inserted); ValF feeds a double? property.
CREATE TABLE PartsDefaults (
    Nr                     INTEGER PRIMARY KEY,
    FieldName              TEXT(50) COLLATE NOCASE,
    MaskNr                 SMALLINT,
    MasksSubNr             SMALLINT,
    ValC                   TEXT(255) COLLATE NOCASE,
    ValL                   INTEGER,
    ValF                   DOUBLE,
    ValB                   BIT
);

-- Entity PartsValidation (WTEntity, identity Nr); imported with the catalog.
CREATE TABLE PartsValidation (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    MaskNr                 SMALLINT,
    MasksSubNr             SMALLINT,
    VRule                  LONGTEXT COLLATE NOCASE,
    VMessage               LONGTEXT COLLATE NOCASE,
    InheritValues          BIT
);

-- Entity PartsDimming (compound key FieldName, MasksSubNr); imported with the catalog.
CREATE TABLE PartsDimming (
    FieldName              TEXT(50) COLLATE NOCASE,
    MasksSubNr             SMALLINT,
    PRIMARY KEY (FieldName, MasksSubNr)
);

-- ======================================================================================
-- Presetting (WTPresetting.Start reads the tool list and its machine's PresetFileDef)
-- ======================================================================================

-- Entity ToolListBase (Platform/WTEntities/ToolList.cs: WTEntity, identity Nr; Ident, Descript,
-- MachineNr); its PresetFileDef is Machines.PresetFileDef of MachineNr.
CREATE TABLE ToolLists (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Ident                  TEXT(50) COLLATE NOCASE,
    Descript               TEXT(255) COLLATE NOCASE,
    MachineNr              INTEGER
);

-- Entity Machine/MachineBase (WTEntity, identity Nr); PresetFileDef names WTPS-<def>.xml.
CREATE TABLE Machines (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Name                   TEXT(50) COLLATE NOCASE,
    Rem                    TEXT(255) COLLATE NOCASE,
    DisableTools           BIT,
    DisableToolLists       BIT,
    FMax                   REAL,
    SMax                   REAL,
    PMax                   REAL,
    Stability              REAL,
    ToolsNrPrefix          INTEGER,
    TDigits                SMALLINT,
    Places                 INTEGER,
    PresetAdapter          TEXT(50) COLLATE NOCASE,
    PresetPP               TEXT(50) COLLATE NOCASE,
    C1Cmt                  TEXT(255) COLLATE NOCASE,
    C2Cmt                  TEXT(255) COLLATE NOCASE,
    C3Cmt                  TEXT(255) COLLATE NOCASE,
    C4Cmt                  TEXT(255) COLLATE NOCASE,
    C5Cmt                  TEXT(255) COLLATE NOCASE,
    C6Cmt                  TEXT(255) COLLATE NOCASE,
    C7Cmt                  TEXT(255) COLLATE NOCASE,
    C8Cmt                  TEXT(255) COLLATE NOCASE,
    C9Cmt                  TEXT(255) COLLATE NOCASE,
    C10Cmt                 TEXT(255) COLLATE NOCASE,
    C11Cmt                 TEXT(255) COLLATE NOCASE,
    C12Cmt                 TEXT(255) COLLATE NOCASE,
    C13Cmt                 TEXT(255) COLLATE NOCASE,
    C14Cmt                 TEXT(255) COLLATE NOCASE,
    C15Cmt                 TEXT(255) COLLATE NOCASE,
    TRelation              BIT,
    Chip                   BIT,
    ShowFS                 BIT,
    RotTool                BIT,
    OriginL                BIT,
    MatchC                 INTEGER,
    Clutch                 INTEGER,
    PresetFileDef          TEXT(50) COLLATE NOCASE,
    FSSynchro              BIT
);

-- ======================================================================================
-- NC object types: their icons (NCObjectTypeBase.cs:303)
-- ======================================================================================

-- Entity NCObjectTypeBase (Nr Autonumber).
CREATE TABLE NCObjectTypes (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    Caption                TEXT(50) COLLATE NOCASE,
    Descript               TEXT(255) COLLATE NOCASE,
    ServerAppType          INTEGER,
    ServerAppName          TEXT(255) COLLATE NOCASE,
    InternalServerType     INTEGER,
    FileExtension          TEXT(20) COLLATE NOCASE,
    FileNameType           INTEGER,
    FileNameTypeFixed      BIT,
    FileNameLengthMax      INTEGER,
    FileNameLengthFixed    BIT,
    FileFormat             INTEGER,
    EnableRCTool           BIT,
    FileIcon               LONGBINARY,
    UseOnCopy              BIT,
    UseFile                BIT
);

-- ======================================================================================
-- Cutting data (the TopSolid CAM data store lists the program's cut data)
-- ======================================================================================

-- Entity CutData/PartCutData/ToolCutData (WTEntity, identity Nr); [Time] holds seconds.
CREATE TABLE CutData (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    ToolNr                 INTEGER,
    PartId                 INTEGER,
    MaterialNr             INTEGER,
    MatClassNr             INTEGER,
    CoolentType            INTEGER,
    TypeOfCut              INTEGER,
    Vc                     REAL,
    ap                     REAL,
    ae                     REAL,
    DM                     REAL,
    fz                     REAL,
    P                      REAL,
    L                      REAL,
    tc                     REAL,
    F                      REAL,
    Teeth                  INTEGER,
    S                      INTEGER,
    Metric                 BIT,
    [Time]                 REAL,
    Rem                    TEXT(255) COLLATE NOCASE
);

-- Entity CoolentType (lookup of CutData.CoolentType).
CREATE TABLE CoolentTypes (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    CoolentType            TEXT(50) COLLATE NOCASE
);

-- Entity TypeOfCut (lookup of CutData.TypeOfCut).
CREATE TABLE TypeOfCut (
    Nr                     INTEGER PRIMARY KEY AUTOINCREMENT,
    TypeOfCut              TEXT(50) COLLATE NOCASE
);

-- ======================================================================================
-- Seed rows
-- ======================================================================================

-- The user Admin without a password. AppUser.CreatePasswordHash(pw) is
-- Hashing.ComputeMD5ForString(pw ?? "") (Platform/WTEntities/AppUser.cs), so the empty password
-- hashes to MD5("") in upper-case hex. ("#NOLOGIN#" would be a no-login user; Admin may not be one.)
INSERT INTO AppUsers (AppUserId, Name, PHash) VALUES (1, 'Admin', 'D41D8CD98F00B204E9800998ECF8427E');

-- The role Admins (RoleFacade/frmRoles refuse to delete it or to take Admin out of it).
INSERT INTO AppUserRoles (UserRoleId, UserRole) VALUES (1, 'Admins');
INSERT INTO AppUserRoleLinks (AppUserId, UserRoleId) VALUES (1, 1);

-- One right per bool property of Models/RoleRightModel.cs (RoleFacade.Refresh sets the property
-- named like the right; AddRemoveRoleRight looks the right up by that name). Descriptions after
-- the labels of frmRoleRights.
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (1, 'Administration', 'Administration');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (2, 'QLanriNorLic', 'Query LanriNor licence');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (3, 'ChangePWD', 'Change own password');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (4, 'QCNCLic', 'Query CNC licence');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (5, 'Parts_R', 'Components: read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (6, 'Parts_W', 'Components: write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (7, 'Parts_ND', 'Components: new/delete');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (8, 'Tools_R', 'Tool assemblies: read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (9, 'Tools_W', 'Tool assemblies: write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (10, 'Tools_ND', 'Tool assemblies: new/delete');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (11, 'ToolPartsCatalog', 'Assemble from catalog');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (12, 'Lists_R', 'Tool lists: read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (13, 'Lists_W', 'Tool lists: write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (14, 'Lists_ND', 'Tool lists: new/delete');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (15, 'Pics_R', 'Drawings: read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (16, 'Pics_W', 'Drawings: write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (17, 'Pics_ND', 'Drawings: new/delete');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (18, 'CutData_R', 'Feeds and speeds: read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (19, 'CutData_W', 'Feeds and speeds: write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (20, 'CutData_ND', 'Feeds and speeds: new/delete');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (21, 'CAMs', 'CAMs');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (22, 'Catalogs', 'Catalogs');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (23, 'Classes', 'Classes');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (24, 'DXFConfig', 'Drawing configuration');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (25, 'Groups', 'Groups');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (26, 'Machines', 'Machines');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (27, 'Masks', 'Masks');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (28, 'MatchCodes', 'Match codes');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (29, 'Materials', 'Materials');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (30, 'RptDesigner', 'Report designer');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (31, 'PCS_JobToolLists_R', 'Process: job tool lists, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (32, 'PCS_Reset_R', 'Process: reset, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (33, 'PCS_JobMaster_R', 'Process: job master, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (34, 'PCS_Duplos_R', 'Process: duplos, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (35, 'PCS_Locations_R', 'Process: locations, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (36, 'PCS_JobToolLists_W', 'Process: job tool lists, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (37, 'PCS_Reset_W', 'Process: reset, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (38, 'PCS_JobMaster_W', 'Process: job master, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (39, 'PCS_Duplos_W', 'Process: duplos, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (40, 'PCS_Locations_W', 'Process: locations, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (41, 'PCS_UnrestrictedNetListEdit', 'Process: unrestricted net list edit');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (42, 'PCS_JC40_W', 'Process: job status 40, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (43, 'PCS_JC30_W', 'Process: job status 30, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (44, 'PCS_JC20_W', 'Process: job status 20, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (45, 'PCS_JC10_W', 'Process: job status 10, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (46, 'PCS_JC00_W', 'Process: job status 00, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (47, 'PCS_JC40_R', 'Process: job status 40, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (48, 'PCS_JC30_R', 'Process: job status 30, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (49, 'PCS_JC20_R', 'Process: job status 20, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (50, 'PCS_JC10_R', 'Process: job status 10, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (51, 'PCS_JC00_R', 'Process: job status 00, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (52, 'PCS_JC80_W', 'Process: job status 80, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (53, 'PCS_JC70_W', 'Process: job status 70, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (54, 'PCS_JC60_W', 'Process: job status 60, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (55, 'PCS_JC50_W', 'Process: job status 50, write');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (56, 'PCS_JC80_R', 'Process: job status 80, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (57, 'PCS_JC70_R', 'Process: job status 70, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (58, 'PCS_JC60_R', 'Process: job status 60, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (59, 'PCS_JC50_R', 'Process: job status 50, read');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (60, 'NCFolder_R', 'NC folders: open');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (61, 'NCFolder_W', 'NC folders: change');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (62, 'NCFolder_ID', 'NC folders: change identification');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (63, 'NCFolder_CST', 'NC folders: change state');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (64, 'NCFolder_N', 'NC folders: new/copy');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (65, 'NCFolder_D', 'NC folders: delete');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (66, 'NCFolder_S', 'NC folders: special function');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (67, 'NCOFiles_RE', 'NC files: view editable');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (68, 'NCOFiles_RF', 'NC files: view released');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (69, 'NCOFiles_RG', 'NC files: view locked');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (70, 'NCOFiles_RA', 'NC files: view archived');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (71, 'Addresses', 'Addresses');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (72, 'PriceList', 'Price list');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (73, 'LogisticsSetup', 'Logistics setup');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (74, 'rc_cascade', 'Revision control: cascade changes');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (75, 'rc_tracking', 'Revision control: change state');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (76, 'rc_settings', 'Revision control: settings');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (77, 'Presetting', 'Presetting');
INSERT INTO AppUserRights (AppRightId, Name, Description) VALUES (78, 'MEM', 'Measurement equipment manager');

-- Admins holds every right (Administration at least, frmRoleRights.cs:221-231).
INSERT INTO AppRoleRightLinks (UserRoleId, AppRightId) SELECT 1, AppRightId FROM AppUserRights;

-- One site, with the Admins role assigned to it (as Site.AssignAllRoles would do).
INSERT INTO Sites (Nr, Name) VALUES (1, 'Main site');
INSERT INTO SiteUserRoleLinks (UserRoleId, SiteNr) VALUES (1, 1);

-- AppSettings: one row per property of Base/AppSettings.cs, with the defaults its getters use.
-- ValL for int, ValB for bool, ValC for string (WTSettings.GetTypeChar). The NC header captions are
-- stored so that their getters need not fall back to the language entries NC/NCFolder/cmt...
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('TrackMode', NULL, NULL, 1);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('TrackMethod', NULL, NULL, 0);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('TrackParts', NULL, 0, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('TrackTools', NULL, 0, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('TrackToolLists', NULL, 0, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('WTPlus', NULL, -1, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('ProductiveDB', NULL, 0, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('DimmingSetupEnabled', NULL, 0, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('RuleTesting', NULL, 0, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('NCFNameH', 'Name', NULL, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('NCFDescript1H', 'Description 1', NULL, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('NCFDescript2H', 'Description 2', NULL, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('NCFDescript3H', 'Description 3', NULL, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('NCFInfo1H', 'Info 1', NULL, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('NCFInfo2H', 'Info 2', NULL, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('NCFInfo3H', 'Info 3', NULL, NULL);
INSERT INTO AppSettings (Setting, ValC, ValB, ValL) VALUES ('NCFInfo4H', 'Info 4', NULL, NULL);

-- The action types are the values of WTActionTypes (WTEntitySettings.cs:161); the role-action-account
-- list inner-joins ActionTypes (RoleActionAccount.cs:125). Color is an OLE colour (0x00BBGGRR).
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (1, 'Issue', 255);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (2, 'Return', 32768);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (3, 'Purchase', 16711680);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (4, 'Receive', 8421376);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (5, 'Increase inventory', 65280);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (6, 'Reduce inventory', 33023);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (7, 'Cancel', 8421504);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (8, 'Extra', 8388736);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (9, 'Transfer', 16776960);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (10, 'Pass', 12632256);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (11, 'Scrap', 128);
INSERT INTO ActionTypes (Nr, Caption, Color) VALUES (12, 'Service', 32896);

-- One material class with its two groups and one material: a new material takes
-- MatClass.GetMinNr() (EditMaterialForm.cs:90) and Nr = MAX(Nr)+1 (MaterialBase.DBInsert), and
-- both throw WTRecordNotFoundException on an empty table. DMC '111' = the Pos path of the class.
INSERT INTO MatGroups1 (Nr, Pos, Description) VALUES (1, 1, 'Steel');
INSERT INTO MatGroups2 (Nr, Pos, Description, MatGroup1Nr) VALUES (1, 1, 'Unalloyed steel', 1);
INSERT INTO MatClasses (Nr, MatGroup2Nr, Pos, Description, Quality, DMC) VALUES (1, 1, 1, 'Unalloyed steel', 'C < 0.25 %', '111');
INSERT INTO Materials (Nr, MatClassNr, Description, Quality, StNr, DIN) VALUES (1, 1, 'Case-hardening steel', 'C15', '1.0401', 'C15');
-- A second group 2 and class (DMC '121') for the class combo and the classification browse, a material
-- with a User entry for "mine only", and the classification that ClassSearch browses
-- (ClassGroups1 -> ClassGroups2 -> Classes).
INSERT INTO MatGroups2 (Nr, Pos, Description, MatGroup1Nr) VALUES (2, 2, 'Alloyed steel', 1);
INSERT INTO MatClasses (Nr, MatGroup2Nr, Pos, Description, Quality, DMC) VALUES (2, 2, 1, 'Tempering steel', '42CrMo4', '121');
INSERT INTO Materials (Nr, MatClassNr, Description, Quality, StNr, DIN, [User]) VALUES (2, 2, 'Tempering steel', '42CrMo4', '1.7225', '42CrMo4', 'Admin');
INSERT INTO ClassGroups1 (Nr, Name) VALUES (1, 'Cutting tools');
INSERT INTO ClassGroups2 (Nr, Name, ClassGroup1Nr) VALUES (1, 'Drills', 1);
INSERT INTO ClassGroups2 (Nr, Name, ClassGroup1Nr) VALUES (2, 'Milling cutters', 1);
INSERT INTO Classes (Nr, Name, Comment, ClassGroup2Nr) VALUES (1, 'Twist drills', 'HSS and carbide', 1);
INSERT INTO Classes (Nr, Name, Comment, ClassGroup2Nr) VALUES (2, 'End mills', NULL, 2);

-- Two tool suppliers with an expert (Expert<>0, ExpertFacade: Experts/<OName>.exe in the program
-- folder): DemoSupplier's program is built there (stubs/Expert), OtherSupplier's is not installed.
INSERT INTO Owner (Nr, Description, OName, Expert) VALUES (2, 'Demo tool supplier', 'DemoSupplier', -1);
INSERT INTO Owner (Nr, Description, OName, Expert) VALUES (3, 'Other tool supplier', 'OtherSupplier', -1);

-- Cut data (the TopSolid CAM plug-in lists them): metric (Metric 0), of the material class
-- and material above; S = Vc*1000/(pi*DM), F = fz*Teeth*S, as CutData.Calc makes them.
INSERT INTO CoolentTypes (Nr, CoolentType) VALUES (1, 'Emulsion');
INSERT INTO CoolentTypes (Nr, CoolentType) VALUES (2, 'Compressed air');
INSERT INTO TypeOfCut (Nr, TypeOfCut) VALUES (1, 'Roughing');
INSERT INTO TypeOfCut (Nr, TypeOfCut) VALUES (2, 'Finishing');
INSERT INTO CutData (Nr, MaterialNr, MatClassNr, CoolentType, TypeOfCut, Vc, ap, ae, DM, fz, Teeth, S, F, P, L, tc, Metric, [Time], Rem)
    VALUES (1, 1, 1, 1, 1, 180, 10, 5, 20, 0.1, 4, 2865, 1146, 0, 0, 0, 0, 0, 'End mill D20 roughing');
INSERT INTO CutData (Nr, MaterialNr, MatClassNr, CoolentType, TypeOfCut, Vc, ap, ae, DM, fz, Teeth, S, F, P, L, tc, Metric, [Time], Rem)
    VALUES (2, 1, 1, 0, 2, 220, 0.5, 10, 10, 0.05, 3, 7003, 1050.45, 0, 0, 0, 0, 0, 'End mill D10 finishing');
INSERT INTO CutData (Nr, MaterialNr, MatClassNr, CoolentType, TypeOfCut, Vc, ap, ae, DM, fz, Teeth, S, F, P, L, tc, Metric, [Time], Rem)
    VALUES (3, 1, 1, 2, 1, 250, 2, 40, 50, 0.15, 5, 1592, 1194, 0, 0, 0, 0, 0, 'Face mill D50');

-- Masks and sub-masks (part defaults, MaskSelectForm/MaskSubSelectForm). Sub-mask '00' of a
-- mask is the mask itself: its picture stands for the mask (MaskSelectForm.cs:70). The pictures are
-- PNG files, as the CAD component's stand-in (stubs/com) shows them.
INSERT INTO Masks (Nr, Code, [Text]) VALUES (1, 'DRL', 'Drills');
INSERT INTO Masks (Nr, Code, [Text]) VALUES (2, 'MIL', 'Milling cutters');
INSERT INTO MasksSub (Nr, MaskNr, MasksSubCode, MasksSubPic) VALUES (1, 1, '00', X'89504e470d0a1a0a0000000d49484452000000780000003c08030000009a738e9a0000003c504c5445ffffffe2e2e26f6f6f626262303030979797dadadaf6f6f6000000111111686868ababab5c5c5c2828280e0e0ed3d3d3ccccccb4b4b48d8d8d565656a7786cc6000000804944415458c3edd6370e803014045130c9e474ffbb82e89068581bbe04f31a9723cb3149000000f003a9d3657951566ad8f94075d34a75e73b59ef07bdbe874755efbb695e56ad1e183e46a91e232cd5a385efd6e3866fd41f085fd4d3f7c2e7bafbf68c2dd6d862575b9c638b9b2be8aeb67a9d8cde63b31f080000009eb201499f4da9c292920d0000000049454e44ae426082');
INSERT INTO MasksSub (Nr, MaskNr, MasksSubCode, MasksSubPic) VALUES (2, 1, '01', X'89504e470d0a1a0a0000000d49484452000000780000003c08030000009a738e9a00000036504c5445ffffffe2e2e26f6f6f626262303030a0a0a0e8e8e8fefefe000000636363b5b5b54b5e6421292cadd8e69dc5d27b99a343545aacd7e57cab30af0000006b4944415458c3edd4bb0e80200c4051a92f14f0f1ff3f2ba371a1439168ee19586f1aa05d07000000c08e135bfd304eb3262cbe82652dc7c50753511bcfe16429fab0ed87225e219ccfb31caf134e8fb87b337c8fcbef276e73c7ea57ddea1f37da5ccd7635000000f079177ed03089bb59c61e0000000049454e44ae426082');
INSERT INTO MasksSub (Nr, MaskNr, MasksSubCode, MasksSubPic) VALUES (3, 1, '02', X'89504e470d0a1a0a0000000d49484452000000780000003c08030000009a738e9a0000003c504c5445ffffffe2e2e26f6f6f626262303030979797dadadaf6f6f6000000101110686868ababab3f683f1b2d1b09100990ee908be68b7bcc7b609f603a613a8f6dbd780000008d4944415458c3edd6370e80301044516c92c9e9fe7705d121d16c8091605ee3f2cb32d89b65444444443f14a2545e94556d0fc7a4d2b49db11e532f34a4d1a37e84279921f5f3b26ed6ba2a7caec6ba3e6cac1bc3faba475855770b4bebbe6141fd81f04d3dbc17bed6e3b7778c3863c4578df88f113717e2ae46bc4e4eef316a0201cd5cb02993888888e82d3b09f85b43cfef81b20000000049454e44ae426082');
INSERT INTO MasksSub (Nr, MaskNr, MasksSubCode, MasksSubPic) VALUES (4, 2, '00', X'89504e470d0a1a0a0000000d49484452000000780000003c08030000009a738e9a00000018504c5445ffffffe2e2e26f6f6f0000005c5c5cd3d3d33030302828282d5ea8c50000006d4944415458c3edd73b0ec0200c0451707ef7bf315542bb918c36907907602acbb81400005652435573c3b1a9223bbc6b06840f05e1af84f5e1b89d39617d38baa4b0381c8f2b2d2c3dd311264c9830e13f855ddbc9b48f6d3f90f766ffec1196c2aedbc9742ddaee6300c0e21a56a3288fc93daa7f0000000049454e44ae426082');
INSERT INTO MasksSub (Nr, MaskNr, MasksSubCode, MasksSubPic) VALUES (5, 2, '01', X'89504e470d0a1a0a0000000d49484452000000780000003c08030000009a738e9a0000007e504c5445fffffff9f9f9dbdbdbb5b5b59191917878786f6f6ff3f3f3aeaeae3e3e3d000000ebebeb060604403d255f5b3768643dfbfbfb726d42c3bb71e7dd86f0e68cdfdfdf1d1c1caaa363ebe189c1c1c1948e56ede38a13120bd2c97a1c1c1ce2e2e26a6a6a69643d66613bf8f8f85a56344a472b3b3922312f1c2d2c1ae7dd87b1fa523c000001774944415458c3ed987d6f8230108751de7f0202ad80023ae7defcfe5f70d52d735bb42d8e7a66e9f31721973eb9b4bdb6e738168bc572074ca6aee707bee74e2737b486518c137114de463bf38fbe24cde6599a1cbffd99796dee1d4c45c9f807ac2c0e3fbcdcb07751895ceb867fa7a945ded5c2a87729925bb5fc37ed4afc5f1af4ba40d7f373f41de09acc3765fc3c2c3597f342781b7e894698cdcc73be46c7f8655887756e422cf651cf65f4625719f0cec47ae672c4da5654924d309c0724ad42dc26f0e5e200d750731535102ac4dba10871a3143740a4122b07f98910171a6105e291c58f40a9115602bb71c54f00d30863c0745cf13312adb8445eb1878b5f906ac5a5f21a325cfc8a4c2b2e93efe4e1e237ccb5e2b608fe49c664734cb6aac9f63159e51aaf56539d4e44e731d90de41a46b9735d05d52dd3c92be5bdbaca4d88c95e12746f27bad722ddfb58d211589bed089c7a20fb4febfe463d1087aceb7380a8cf7564f7d5d9dbfd7d308bc572ffbc033900afa4ddc3656d0000000049454e44ae426082');

-- A catalog owner with one group (SelectOwnerForm: OwnersForCatalogs lists owners that have groups;
-- Groups.ID = OwnerNr*65536+Nr).
INSERT INTO Owner (Nr, Description, OName, ODate) VALUES (10, 'Demo catalog', 'DemoCatalog', '2024-01-01 00:00:00');
INSERT INTO Groups (ID, OwnerNr, Nr, GroupID, Pos, Name1, Active, UpperGroup) VALUES (655361, 10, 1, NULL, 1, 'Drills', -1, -1);
