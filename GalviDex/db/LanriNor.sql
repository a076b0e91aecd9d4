-- LanriNor.mde: the front-end file (SQLite stand-in for the Access/Jet front-end).
-- Made by stubs/jet/makedb.sh:  sqlite3 <dir>/LanriNor.mde < GalviDex/db/LanriNor.sql
-- Column types are written the way Jet declares them; the Jet stand-in maps them to OleDb types.
-- Yes/No True is stored as -1 (as Jet does); text compares without regard to case (COLLATE NOCASE).

-- Version row: WTDataProvider.SetWTVersion (Base/GalviDex.Base.cs:294) and the LanriNorWTData
-- entity (Platform/WTEntities/Extensions.cs:662) read "SELECT MainVersion, Version FROM LanriNor".
-- The other columns are the LocalSettings properties (Base/LocalSettings.cs), which read and write
-- "SELECT [X] FROM [LanriNor] WHERE 1=1" / "UPDATE [LanriNor] SET [X] = @SettingVal WHERE 1=1"
-- (bool -> BIT, string -> TEXT, Int32? -> INTEGER, as WTSettings sorts them into B/C/L).
CREATE TABLE LanriNor (
    MainVersion               INTEGER,
    Version                   INTEGER,
    WTInitialized             BIT,
    Menu1Collapsed            BIT,
    Menu2Collapsed            BIT,
    Menu3Collapsed            BIT,
    Menu4Collapsed            BIT,
    Menu5Collapsed            BIT,
    PreviousUser              TEXT(50) COLLATE NOCASE,
    UseWinLogon               BIT,
    UseAutoLogon              BIT,
    NoDispSSlow               BIT,
    NoDispSOld                BIT,
    NoDispCOld                BIT,
    NoDispDBSize              BIT,
    SkipStockCheck            BIT,
    SiteNr                    INTEGER,
    BatchRebuild              BIT,
    LogisticsHistory          TEXT(255) COLLATE NOCASE,
    ToolExec                  TEXT(255) COLLATE NOCASE,
    ToolExecHint              TEXT(255) COLLATE NOCASE,
    JobExec                   TEXT(255) COLLATE NOCASE,
    JobExecHint               TEXT(255) COLLATE NOCASE,
    DuploMoveExec             TEXT(255) COLLATE NOCASE,
    CutDataExec               TEXT(255) COLLATE NOCASE,
    CutDataExecHint           TEXT(255) COLLATE NOCASE,
    WorkstationName           TEXT(50) COLLATE NOCASE,
    SQLConnectionTimeout      TEXT(10) COLLATE NOCASE,
    SkipCatalogUpdate         BIT,
    Use3DHardwareAcceleration BIT,
    StarterPackage            BIT
);

-- Same version as the back-end's WTData row (WTData.sql). The defaults are those of
-- LocalSettings.ReReadFromXml without WTLSet.xml: PreviousUser Admin, auto-logon on, site 1.
INSERT INTO LanriNor (MainVersion, Version, WTInitialized, Menu1Collapsed, Menu2Collapsed,
    Menu3Collapsed, Menu4Collapsed, Menu5Collapsed, PreviousUser, UseWinLogon, UseAutoLogon,
    NoDispSSlow, NoDispSOld, NoDispCOld, NoDispDBSize, SkipStockCheck, SiteNr, BatchRebuild,
    LogisticsHistory, ToolExec, ToolExecHint, JobExec, JobExecHint, DuploMoveExec, CutDataExec,
    CutDataExecHint, WorkstationName, SQLConnectionTimeout, SkipCatalogUpdate,
    Use3DHardwareAcceleration, StarterPackage)
VALUES (1, 0, 0, 0, 0,
    0, 0, 0, 'Admin', 0, -1,
    0, 0, 0, 0, 0, 1, 0,
    NULL, NULL, NULL, NULL, NULL, NULL, NULL,
    NULL, NULL, NULL, 0,
    -1, 0);

-- Linked tables of the front-end (what Jet keeps as "Jet OLEDB:Link Datasource" etc.).
-- GetInstanceForLink("WTData") / GetTableLink follow the row named WTData to the back-end;
-- LinkDatasource is relative to the folder of this front-end file.
CREATE TABLE JetLinks (
    Name               TEXT PRIMARY KEY,
    LinkDatasource     TEXT,
    LinkProviderString TEXT,
    RemoteTableName    TEXT
);

INSERT INTO JetLinks (Name, LinkDatasource, LinkProviderString, RemoteTableName)
VALUES ('WTData', 'WTData.mdb', '', 'WTData');
