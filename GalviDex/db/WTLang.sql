-- WTLang.mde: the language file (SQLite stand-in for the Access/Jet language database).
-- Made by stubs/jet/makedb.sh:  sqlite3 <dir>/WTLang.mde < GalviDex/db/WTLang.sql
--
-- WTLanguage (Base/WTLanguage.cs:332) reads
--   SELECT Application, Object, Name, Caption, ToolTip, HelpContextID,
--          Application+Object+Name AS CKey FROM Translations WHERE Application='<app>' ...
-- and finds entries by CKey:
--   captions  Application = app, Object = form name, Name = control name (FormTranslator,
--             GetEntry(form, form) for a form's title);
--   messages  Application = app, Object = 'Msg' or 'Box', Name = the number in three digits
--             (GetMsg(n) looks up app + "Msg" + "{0:000}", GetBoxMsg(n) app + "Box" + ...;
--             compare GetEntry("WTTECH", "Msg", "002") in EditMaterialForm.cs:213).
-- A literal \n in a message becomes a line break (GetMsgEntry). Application, Object and Name are
-- never NULL (Jet's + would make the key NULL). HelpContextID stays NULL: no help ids are known.
-- Only the entries the jobs show; everything else keeps the designer text or the code's default.
-- "WTT" is the LanriNor application code (WTLanguage.WTTECH_APPCODE) used by the forms'
-- [WTLanguageInfo("WTT")] and, as the start passes it as langAppId, by WTApplication.WTLang.

CREATE TABLE Translations (
    Application   TEXT(20) COLLATE NOCASE NOT NULL,
    [Object]      TEXT(64) COLLATE NOCASE NOT NULL,
    Name          TEXT(64) COLLATE NOCASE NOT NULL,
    Caption       TEXT(255) COLLATE NOCASE,
    ToolTip       TEXT(255) COLLATE NOCASE,
    HelpContextID INTEGER,
    PRIMARY KEY (Application, [Object], Name)
);

-- ---------------------------------------------------------------------------------------------
-- Captions: form titles and controls whose designer text is only a placeholder ("/T" tag)
-- ---------------------------------------------------------------------------------------------

-- ChangePassword (ChangePassword.Designer.cs)
INSERT INTO Translations VALUES ('WTT', 'ChangePassword', 'ChangePassword', 'Change password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangePassword', 'cmtOldPwd', 'Old password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangePassword', 'cmtNewPwd', 'New password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangePassword', 'cmtRepeatPwd', 'Repeat password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangePassword', 'lblPWDNoMatch', 'Wrong password or new passwords differ.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangePassword', 'btnOk', 'OK', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangePassword', 'btnCancel', 'Cancel', '', NULL);

-- ChangeUser (Controls/ChangeUser.cs, a ChangePassword named ChangeUser)
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'ChangeUser', 'Change user', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'cmtUserName', 'User name', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'chkChangePwd', 'Change password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'chkNoLogin', 'No login', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'cmtOldPwd', 'Old password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'cmtNewPwd', 'New password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'cmtRepeatPwd', 'Repeat password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'lblPWDNoMatch', 'Wrong password or new passwords differ.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'btnOk', 'OK', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ChangeUser', 'btnCancel', 'Cancel', '', NULL);

-- frmAddUser (frmAddUser.Designer.cs)
INSERT INTO Translations VALUES ('WTT', 'frmAddUser', 'lblName', 'Name', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'frmAddUser', 'chkNoLogin', 'No login', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'frmAddUser', 'cmtNewPwd', 'Password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'frmAddUser', 'cmtRepeatPwd', 'Repeat password', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'frmAddUser', 'lblPWDNoMatch', 'The passwords do not match.', '', NULL);

-- frmRoles, frmRolesAdd, frmRoleRights
INSERT INTO Translations VALUES ('WTT', 'frmRoles', 'btnUNew', 'New...', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'frmRoles', 'btnUChange', 'Change...', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'frmRoles', 'btnUDelete', 'Delete', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'frmRolesAdd', 'frmRolesAdd', 'New user role', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'frmRoleRights', 'frmRoleRights', 'Role rights', '', NULL);

-- SetSentinelServer
INSERT INTO Translations VALUES ('WTT', 'SetSentinelServer', 'SetSentinelServer', 'Licence server', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SetSentinelServer', 'rbtLocal', 'Local licence', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SetSentinelServer', 'rbtBackup', 'Backup server (sentinel.lanrinor.com)', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SetSentinelServer', 'rbtServer', 'Licence server:', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SetSentinelServer', 'btnOK', 'OK', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SetSentinelServer', 'btnCancel', 'Cancel', '', NULL);

-- ExpertSelectForm: its title is read with GetEntry(Name, Name), which throws when missing.
INSERT INTO Translations VALUES ('WTT', 'ExpertSelectForm', 'ExpertSelectForm', 'Expert selection', '', NULL);

-- EditMaterialForm, MaterialForm: titles read with GetEntry(Name, Name) (must exist).
INSERT INTO Translations VALUES ('WTT', 'EditMaterialForm', 'EditMaterialForm', 'Materials', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'EditMaterialForm', 'rbpSearch', 'Search', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'MaterialForm', 'MaterialForm', 'Select material', '', NULL);

-- "Enter ID" box (WTMasterDataForm.cs:150, WTInputBoxForm.cs:68-69)
INSERT INTO Translations VALUES ('OBRETIX', 'Msg', '111', 'Enter ID', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'WTInputBoxForm', 'btnOK', 'OK', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'WTInputBoxForm', 'btnCancel', 'Cancel', '', NULL);

-- pickers: MaskSelectForm, MaskSubSelectForm, ClassSearch
INSERT INTO Translations VALUES ('WTT', 'MaskSelectForm', 'MaskSelectForm', 'Mask selection', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'MaskSelectForm', 'btnOK', 'OK', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'MaskSelectForm', 'btnCancel', 'Cancel', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'MaskSubSelectForm', 'btnOK', 'OK', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'MaskSubSelectForm', 'btnCancel', 'Cancel', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'ClassSearch', 'lbl_Lbos', 'Class group, subgroup and class', '', NULL);

-- start-up warnings: SOMessageBox and DBSizeCheckSOMessageBox (both named SOMessageBox)
INSERT INTO Translations VALUES ('WTT', 'SOMessageBox', 'SOMessageBox', 'Note', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SOMessageBox', 'lblNoDisp', 'Do not show this message again', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SOMessageBox', 'btnClose', 'Close', '', NULL);

-- ---------------------------------------------------------------------------------------------
-- Messages (WTT = WTApplication.WTLang / WTLanguage.GetInstance("WTT"))
-- ---------------------------------------------------------------------------------------------

-- record buttons of WTEntityForm (MsgCreate 2, MsgCopy 4, MsgDelete 7; errors 3, 314)
INSERT INTO Translations VALUES ('WTT', 'Msg', '002', 'Create a new record?', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '003', 'An error occurred while adding a new record.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '004', 'Copy this record?', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '007', 'Delete this record?', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '314', 'An error occurred while saving the record.', '', NULL);

-- expert not found on disk (WTFile.cs:11)
INSERT INTO Translations VALUES ('WTT', 'Msg', '013', 'Not installed:', '', NULL);

-- sites (Site.cs:71, SiteForm.cs:60-80); 093 is followed by the new number
INSERT INTO Translations VALUES ('WTT', 'Msg', '093', 'New site ', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '094', 'A site named ''{0}'' already exists.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '095', 'You already have the maximum number of sites your licence allows.', '', NULL);

-- owner list of SelectOwnerForm (OwnerBase.cs:50-52)
INSERT INTO Translations VALUES ('WTT', 'Msg', '140', 'Symbol only', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '141', 'Release:', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SelectOwnerForm', 'btnOK', 'OK', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'SelectOwnerForm', 'btnEsc', 'Cancel', '', NULL);

-- accounts and actions (WTPart.cs:22, Account/Address/RoleActionAccount default captions,
-- AccountFacade.cs:55, Action.cs:265)
INSERT INTO Translations VALUES ('WTT', 'Msg', '186', 'No part has been given.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '187', 'New', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '191', 'No part has this number.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '234', 'To keep using the stock management you need a Professional licence.', '', NULL);

-- start-up warnings (SOMessageBox.cs:44-55, DBSizeCheckSOMessageBox.cs:12)
INSERT INTO Translations VALUES ('WTT', 'Msg', '299', 'The licence server <1> answers slowly.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '300', 'The Sentinel driver <1> is out of date. Please install the current driver.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '301', 'The licence software is out of date. Please update it.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '302', 'The {0} database is larger than {1}. Please consider moving it to {2}.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '337', 'Stock values do not match the history. Fix them?', '', NULL);

-- licences (LicenseFacade.cs:62-150)
INSERT INTO Translations VALUES ('WTT', 'Msg', '309', 'The licence code you entered could not be added.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '310', 'Licence added or updated for\n{0}', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '311', 'Too many wrong licence codes have been entered. Please restart LanriNor.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '312', 'No valid licence information was found on the clipboard.', '', NULL);

-- logistics setup (LogisticsSetupAnalysisService.cs:193-201)
INSERT INTO Translations VALUES ('WTT', 'Msg', '350', 'An error occurred while fixing stock values: {0}', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '351', 'Fixing stock values was interrupted by the user.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '352', 'Check finished, {0} stock values were fixed.', '', NULL);

-- catalog import progress and question (Catalog.MSSQLTarget.cs:53-189)
INSERT INTO Translations VALUES ('WTT', 'Msg', '048', 'Import or update the admin numbers too?', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '420', 'Initialization', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '421', 'Importing {0}', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '424', 'owners', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '425', 'match codes', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '426', 'groups', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '427', 'components', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '428', 'pictures', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '429', 'new LanriNor AG pictures', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '435', 'masks', '', NULL);

-- expert missing, users and roles (Base/MsgNames.cs; frmRoles, frmRolesAdd, frmAddUser).
-- 403 is also what frmAddUser shows for an existing user name (as coded).
INSERT INTO Translations VALUES ('WTT', 'Msg', '401', 'This expert is not installed. Please ask your tool supplier for the current version.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '403', 'A user role named "<1>" already exists.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '412', 'Do you really want to delete the role "<1>" with all its rights?', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '451', 'Do you really want to delete the user "<1>"?', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '452', 'The user Admin cannot be deleted.', '', NULL);
INSERT INTO Translations VALUES ('WTT', 'Msg', '453', 'The role "<1>" cannot be deleted.', '', NULL);

-- the licence server setting did not take effect (SetSentinelServer.cs:78, GetBoxMsg(36))
INSERT INTO Translations VALUES ('WTT', 'Box', '036', 'The licence server could not be changed.', '', NULL);

-- presetting tool exit codes (AppLauncher.cs:429-452, WTLanguage.GetInstance("WTPS"))
INSERT INTO Translations VALUES ('WTPS', 'Msg', '001', 'Undefined general error.', '', NULL);
INSERT INTO Translations VALUES ('WTPS', 'Msg', '002', 'Preset definition\n{0}\nnot found.', '', NULL);
INSERT INTO Translations VALUES ('WTPS', 'Msg', '003', 'The preset definition could not be read.\n({0})', '', NULL);
INSERT INTO Translations VALUES ('WTPS', 'Msg', '004', 'Presetting output error.', '', NULL);
INSERT INTO Translations VALUES ('WTPS', 'Msg', '005', 'Database access error.', '', NULL);
INSERT INTO Translations VALUES ('WTPS', 'Msg', '006', 'Database data error.', '', NULL);
INSERT INTO Translations VALUES ('WTPS', 'Msg', '007', 'Post-processing command error.', '', NULL);
