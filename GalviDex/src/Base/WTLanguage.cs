/*
 * Looks up translated captions, tooltips and numbered messages in a Translations table and applies
 * them to WinForms controls. Each instance holds a data provider and an application code; on first
 * lookup it loads that application's rows once into a DataView sorted by a concatenated key, and
 * every lookup is a Find on that key. Instances are pooled per data path and application code
 * through GetInstance, which either returns the instance and raises InstanceReady at once, or
 * preloads the table on a BackgroundWorker and raises InstanceReady when done. Lookups for another
 * application code are redirected to that application's pooled instance.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using GalviDex.Shared.UIConstants;
using System.Collections.Generic;
using System.ComponentModel;

namespace GalviDex.Base
{       
    /// <summary>
    /// One translation row: display caption, tooltip and help context id, which is 0 when the row
    /// stores none.
    /// </summary>
    public struct WTLanguageEntry
    {
        public string Caption;
        public string ToolTip;
        public int HelpContextId;

        public WTLanguageEntry(string caption, string toolTip, int helpContextId)
        {
            this.Caption = caption;
            this.ToolTip = toolTip;
            this.HelpContextId = helpContextId;
        }

        public override string ToString()
        {
            return String.Format("WTLanguageEntry: {0}, {1}, {2}", Caption, ToolTip, HelpContextId);
        }
    }

    public class WTLanguage
    {
        public const string DEFAULT_CULTURE = "en-US";
        public const string WTTECH_APPCODE = "WTT";

        static readonly Logger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None);

        public string AppName { get; set; }

        private WTDataProvider _WTDP;
        protected WTDataProvider WTDP { get { return _WTDP; } set { _WTDP = value; } }
        public string DBPath { get { return WTDP.Datasource; } }

        /// <summary>
        /// Stays null until DataSource is first read and is never reset afterwards, so the table is
        /// queried at most once per instance.
        /// </summary>
        private DataView _DataSource;

        /// <summary>
        /// Static, so translation queries from all instances and threads are serialized, not just
        /// per instance.
        /// </summary>
        static object TranslationsQueryLock = new Object();

        private bool IsInitialized { get { return _WTDP != null; } }
        /// <summary>
        /// An empty loaded view also counts as not loaded.
        /// </summary>
        private bool IsDataSourceLoaded { get { return _DataSource != null && _DataSource.Count > 0; } }

        private DataView DataSource
        {
            get
            {
                // Filtered to AppName when it is set, otherwise all applications are loaded;
                // sorted on CKey so Find can match a concatenated key such as "WTT" + "Msg" +
                // "013".
                if (_DataSource == null)
                {
                    _DataSource = new System.Data.DataView(GetTranslationsDataTable(WTDP, String.IsNullOrEmpty(AppName) ? null : new string[] { this.AppName }), "", "CKey", System.Data.DataViewRowState.OriginalRows);
                }
                return _DataSource;
            }
        }

        public string culture;

        //-------------------
        //Constructors.
        //-------------------
        public WTLanguage()
        {
            AppName = "";
        }

        private WTLanguage(WTDataProvider wtDP, string appName, string _culture, string _appVersion) : this(wtDP, appName)
        {
            // A null or empty culture becomes DEFAULT_CULTURE.
            culture = String.IsNullOrEmpty(_culture) ? WTLanguage.DEFAULT_CULTURE : _culture;
        }

        private WTLanguage(WTDataProvider wtDP, string appName)
        {
            Initialize(wtDP, appName);
        }

        /// <summary>
        /// Only sets fields; no rows are read until the first lookup or EnforceLoadingDataSource.
        /// </summary>
        protected void Initialize(WTDataProvider wtDP, string appName)
        {
            this.AppName = appName;
            WTDP = wtDP;
            log.Debug("Intializing WTLanguage({0}) with <{1}>", appName, WTDP);
        }

        //---------------------------
        //Common public functions.
        //- GetMsg, GetBoxMsg, GetMsgEntry.
        //- Translate (containers control).
        //---------------------------
        public string GetMsg(int msgNo)
        {
            return GetMsgEntry(msgNo, "Msg");
        }
        public string GetBoxMsg(int msgNo)
        {
            return GetMsgEntry(msgNo, "Box");
        }

        public string GetMsgEntry(int msgNo, string suffix)
        {
            // Checked before the key is built, so an instance without a provider never reaches
            // DataSource, which would otherwise load through the default provider.
            if (!IsInitialized) { throw new WTDataNotReadyException("WTLanguage: data provider is not yet initialized"); }
            // Message numbers are zero-padded to at least three digits: AppName "WTT", suffix
            // "Msg" and 13 give "WTTMsg013"; 1234 stays "1234".
            string Key = AppName + suffix + string.Format("{0:000}", msgNo);

            int Idx = DataSource.Find(Key);
            
            if (Idx > -1)
            {
                object value = DataSource[Idx]["Caption"];
                if (value == DBNull.Value)
                {
                    throw new WTRecordNotFoundException("Caption is DBNull for key: " + Key);
                }
                // Stored captions hold a literal backslash-n, which becomes the platform line
                // break here.
                return (value as string).Replace("\\n", Environment.NewLine);
            }
            else
            {
                throw new WTRecordNotFoundException("Key not found:\t" + AppName + "\t" + suffix + "\t" + String.Format("{0:000}", msgNo));
            }
        }

        public string GetMsg(MsgNames msgNo, string defaultMsg = null)
        {
            try { return GetMsg((int)msgNo); }
            catch (WTItemNotFoundException)   // also a language file that is not loaded yet
            {
                if (defaultMsg != null) { return defaultMsg; }
                // Without a default, the enum name after its first underscore is shown, so a name
                // Err_NoFile yields "NoFile"; a name with no underscore is returned whole because
                // IndexOf gives -1 and the start becomes 0.
                var msgStr = msgNo.ToString();
                return msgStr.Substring(msgStr.IndexOf("_", StringComparison.InvariantCultureIgnoreCase) + 1);
            }
        }
        /// <summary>
        /// Turns both a missing key and a missing provider into defaultMsg; other exceptions still
        /// propagate.
        /// </summary>
        public string GetMsgEntrySafe(int msgNo, string defaultMsg, string suffix = "Msg")
        {
            try { return GetMsgEntry(msgNo, suffix); }
            catch (WTRecordNotFoundException) { return defaultMsg; }
            catch (WTDataNotReadyException) { return defaultMsg; }
        }

        public string GetMsgSafe(int msgNo, string defaultMsg)
        {
            return GetMsgEntrySafe(msgNo, defaultMsg, "Msg");
        }
        public string GetBoxMsgSafe(int msgNo, string defaultMsg)
        {
            return GetMsgEntrySafe(msgNo, defaultMsg, "Box");
        }

        public string GetCaptionSafe(string application, string obj, string name, string defaultCaption)
        {
            // Only a missing row yields defaultCaption: GetEntry with noException false rethrows
            // not-found, which is caught here.
            try { return GetEntry(application, obj, name, false).Caption; }
            catch (WTRecordNotFoundException) { return defaultCaption; }
        }

        public string GetCaptionSafe(string obj, string name, string defaultCaption)
        {
            try { return GetEntry(AppName, obj, name, false).Caption; }
            catch (WTRecordNotFoundException) { return defaultCaption; }
        }

        //User defined caption.
        public WTLanguageEntry GetEntry(string application, string obj, string name, string userdefined_text)
        {
            try
            {
                // An empty userdefined_text looks up name alone, otherwise name + "-" + text; any
                // failure returns the default struct, whose Caption and ToolTip are null, unlike
                // the empty strings from the noException overload.
                return GetWTLanguageEntry(application, obj, (userdefined_text == "") ? name : name + "-" + userdefined_text);
            }
            catch { return default(WTLanguageEntry); }
        }
        public WTLanguageEntry GetEntry(string application, string obj, string name)
        {
            try
            {
                return GetWTLanguageEntry(application, obj, name);
            }
            catch (WTRecordNotFoundException E)
            {
                throw E;
            }
            catch (Exception E)
            {
                throw E;
            }
        }

        private WTLanguageEntry GetWTLanguageEntry(string application, string obj, string name)
        {
            // Rows for another application are not in this instance's view, so the lookup goes to
            // that application's pooled instance keyed by DBPath; fetching it also raises
            // InstanceReady for it.
            if (AppName != application)
            {
                var wtLang = GetInstance(DBPath, application, "", "");
                return wtLang.GetWTLanguageEntry(application, obj, name);
            }

            int HelpContextID = 0;
            // Must match CKey, which the query builds as Application+Object+Name with no
            // separator.
            string key = application + obj + name;
            int row = DataSource.Find(key); //Because the DataView has sorted and indexed buffer, the Find operation is normally complete much faster than the Contains.

            if (row > -1)
            {
                // A DBNull HelpContextID leaves 0; Caption and ToolTip use "as string", so DBNull
                // there becomes null.
                if (DataSource[row]["HelpContextID"] != System.DBNull.Value)
                {
                    HelpContextID = (int)DataSource[row]["HelpContextID"];
                }
                return new WTLanguageEntry(DataSource[row]["Caption"] as string,
                                           DataSource[row]["ToolTip"] as string,
                                           HelpContextID);
            }
            else
            {
                throw new WTRecordNotFoundException("Key not found:\t" + application + "\t" + obj + "\t" + name);
            }
        }

        public WTLanguageEntry GetEntry(string application, string obj, string name, bool noException)
        {
            try
            {
                return GetEntry(application, obj, name);
            }
            catch (WTRecordNotFoundException E)
            {
                // Turns a not-found into an entry with empty strings and id 0; other exceptions
                // still propagate.
                if (noException) { return new WTLanguageEntry("", "", 0); }
                else { throw E; }
            }
        }
        public WTLanguageEntry GetEntry(string obj, string name, bool noException)
        {
            return GetEntry(AppName, obj, name, noException);
        }
        public WTLanguageEntry GetEntry(string obj, string name)
        {
            return GetEntry(AppName, obj, name);
        }
        //--------------
        //Translation of controls recursively.
        //--------------
        // Translates the captions and toolTips of the specified control, optionally including all its child controls
        public void Translate(string application, string obj, Control ctrl, bool translateChildren)
        {
            Translate(application, obj, ctrl, translateChildren, false);
        }
        // Translates the captions and toolTips of the specified control, optionally including all its child controls
        public void Translate(string application, string obj, Control ctrl, bool translateChildren, bool useTSwitch)
        {
            String name = ctrl.Text;
            // With useTSwitch false every control is translated; with it true only those whose
            // Tag, as uppercase text, contains "/T", so a Tag "name /t" qualifies while a null Tag
            // becomes empty text and does not.
            if (!useTSwitch || useTSwitch && Convert.ToString(ctrl.Tag).ToUpper().Contains("/T"))
            {
                Translate(application, obj, ctrl);
            }

            // Child controls recurse with the same switch; ToolStrip items and DataGridView
            // columns are not controls, so each is handled here one level deep after its owning
            // control.
            if (translateChildren && ctrl.Controls.Count > 0)
            {
                foreach (Control subCtrl in ctrl.Controls)
                {
                    Translate(application, obj, subCtrl, true, useTSwitch);
                    if (subCtrl is ToolStrip)
                    {
                        foreach (ToolStripItem tsi in ((ToolStrip)subCtrl).Items)
                        {
                            if(useTSwitch && Convert.ToString(tsi.Tag).ToUpper().Contains("/T") || !useTSwitch) {
                                Translate(application, obj, tsi);
                            }
                        }
                    }
                    else if (subCtrl is DataGridView)
                    {
                        foreach (DataGridViewColumn column in ((DataGridView)subCtrl).Columns)
                        {
                            if (useTSwitch && Convert.ToString(column.Tag).ToUpper().Contains("/T") || !useTSwitch)
                            {
                                Translate(application, obj, column);
                            }
                        }
                    }
                }
            }
        }

        // Translates the captions and toolTips of the specified control.
        public void Translate(string application, string obj, Control ctrl)
        {
            // The control's Name is the lookup key; its current Text is kept when no entry exists.
            string name = ctrl.Text;
            Translate(application, obj, ctrl.Name, ref name);
            ctrl.Text = name;
        }
        private void Translate(string application, string obj, ToolStripItem tsi)
        {
            string name = tsi.Text;
            Translate(application, obj, tsi.Name, ref name);
            tsi.Text = name;
        }
        public void Translate(string application, string obj, DataGridViewColumn column)
        {
            string name = column.HeaderText;
            Translate(application, obj, column.Name, ref name);
            column.HeaderText = name;
        }

        // Translates using the default implementation
        public void Translate(string application, string obj, string name, ref string value)
        {
            try
            {
                // Any exception, not-found included, is swallowed and value is left unchanged; a
                // DBNull caption sets value to null.
                value = GetEntry(application, obj, name).Caption;
            }
            catch { }
        }

        // Save invocation via reflection
        public void Translate(string application, string obj, ContainerControl containerControl)
        {
            // Always includes children and never applies the /T switch.
            Translate(application, obj, containerControl, true);
        }

        //--------------
        //Common private routines.
        //--------------
        private void Translate(string application, string obj, ToolStripItemCollection tStripItems)
        {
            foreach (ToolStripItem tsi in tStripItems)
            {
                Translate(application, obj, tsi);
            }
        }

        /// <summary>
        /// Builds and runs the translation query for the given applications, using the default
        /// language data provider when none is passed.
        /// </summary>
        private static System.Data.DataTable GetTranslationsDataTable(WTDataProvider wtdp = null, string[] appNames = null)
        {
            wtdp = wtdp ?? GetDefaultWTLangDataProvider();

            String sqlString = "SELECT Application, Object, Name, Caption, ToolTip, HelpContextID, Application+Object+Name AS CKey FROM Translations{0} ORDER BY Application+Object+Name";
            String whereClause = "";

            // For {"WTT", "O'X"} this gives " WHERE Application='WTT' OR Application='O''X'"; a
            // null or empty array adds no WHERE clause and loads all rows.
            if (appNames != null && appNames.Length > 0)
            {
                whereClause += " WHERE Application='" + EscapeSqlLiteral(appNames[0]) + "'";
                for (int i = 1; i < appNames.Length; i++)
                {
                    whereClause += " OR Application='" + EscapeSqlLiteral(appNames[i]) + "'";
                }
            }
            sqlString = String.Format(sqlString, whereClause);

            lock (TranslationsQueryLock) //Shared for all instances.
            {
                log.Debug("Retrieving WTLang entries from '{0}' using query: '{1}'", wtdp, sqlString);
                var dataTable = wtdp.OpenDataTable(sqlString + ";");
                log.Debug(dataTable.Rows.Count + " WTLang entries loaded");
                return dataTable;
            }
        }

        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Forces the lazy DataSource load by looking up an empty object and name; the expected
        /// not-found is swallowed, while other errors, such as a failing query, propagate.
        /// </summary>
        public void EnforceLoadingDataSource()
        {
            try
            {
                GetWTLanguageEntry(AppName, "", "");
            }
            catch (WTRecordNotFoundException) {} //Expecting to get Record Not Found every time since "" is always not found. Still the used data provider has been loading the data source.
        }

        public static void SetAppScope(string[] appNames)
        {

        }

        //--------------
        //Async instantiation helpers
        //--------------

        // Handles all instance events...
        public static event EventHandler<ValueEventArgs<WTLanguage>> InstanceReady;
        /// <summary>
        /// Raised with a null sender; handlers get the instance from the event args.
        /// </summary>
        private static void OnInstanceReady(ValueEventArgs<WTLanguage> e)
        {
            if (InstanceReady != null)
            {
                InstanceReady(null, e);
            }
        }

        /// <summary>
        /// A new BackgroundWorker per call runs LoadWTL off the calling thread; its completion
        /// handler raises InstanceReady or throws.
        /// </summary>
        private static  void InitializeWTLangAsync(WTLanguage wtLang)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += WTLangAsyncLoader_DoWork;
            backgroundWorker.RunWorkerCompleted += WTLangAsyncLoader_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync(wtLang);
        }

        private static void WTLangAsyncLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Exceptions are stored as the result instead of thrown so the completion handler
                // can tell success from failure by the result's type.
                e.Result = LoadWTL(e.Argument as WTLanguage);
            }
            catch(Exception Exc)
            {
                WTDebug.Exception2Console(Exc);
                e.Result = Exc;
            }
        }

        private static WTLanguage LoadWTL(WTLanguage wtLang)
        {
            // The DataSource getter builds the view only once, so calling this again for an empty
            // loaded view does not query again.
            if (!wtLang.IsDataSourceLoaded)
            {
                wtLang.EnforceLoadingDataSource(); //this is the most time consuming operation in this context
            }
            return wtLang;
        } 

        private static void WTLangAsyncLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result is WTLanguage)
            {
                OnInstanceReady(new ValueEventArgs<WTLanguage>((e.Result as WTLanguage)));
            }
            else
            {
                // A failed load throws from the completion handler with the original exception as
                // inner exception, and InstanceReady is not raised.
                throw new Exception("WTLanguage has not been initialized properly. See inner exception for details.", e.Result as Exception);
            }
        }


        //------------------------
        // Instance pool
        //------------------------

        private static Dictionary<string, Dictionary<string, WTLanguage>> WTLanguagesPool = new Dictionary<string, Dictionary<string, WTLanguage>>();

        /// <summary>
        /// Uses the default language path as the pool key.
        /// </summary>
        public static WTLanguage GetInstance(string appName, bool async = false)
        {
            return GetInstance(WTIO.WTLangPath, appName, "", "", async);
        }

        public static WTLanguage GetInstance(string wtPath, string appName, string culture = "", string appVersion = "", bool async = false)
        {
            // A null path means the default language path; the data provider is fetched even when
            // a pooled instance already exists.
            var instanceWTPath = wtPath ?? WTIO.WTLangPath;
            var dataProvider = WTDataProvider.GetInstance(instanceWTPath);

            lock (WTLanguagesPool)
            {
                if (!WTLanguagesPool.ContainsKey(instanceWTPath))
                {
                    WTLanguagesPool[instanceWTPath] = new Dictionary<string, WTLanguage>();
                }
                // Only the first request for a path and application creates the instance, so
                // culture and appVersion from later calls have no effect.
                if (!WTLanguagesPool[instanceWTPath].ContainsKey(appName))
                {
                    WTLanguagesPool[instanceWTPath][appName] = new WTLanguage(dataProvider, appName, culture, appVersion);
                }
            }

            // In async mode the caller gets null and must already be subscribed to InstanceReady
            // to receive the instance; the synchronous path also raises InstanceReady before
            // returning.
            if (async)
            {
                InitializeWTLangAsync(WTLanguagesPool[instanceWTPath][appName]);
                return null;
            }
            else
            {
                OnInstanceReady(new ValueEventArgs<WTLanguage>(WTLanguagesPool[instanceWTPath][appName])); 
                return WTLanguagesPool[instanceWTPath][appName];
            }
        }

        public static WTLanguage GetInstance()
        {
            return GetDefaultInstance();
        }

        //---
        //Static getters
        //---
        public static WTLanguage GetDefaultInstance()
        {
            // Prefers the application's language object; otherwise a new dummy is built on every
            // call.
            return WTApplication.WTLang ?? GetDummyInstance();
        }

        private static WTDataProvider GetDefaultWTLangDataProvider()
        {
            return WTDataProvider.GetInstance(WTIO.WTLangPath);
        }

        /// <summary>
        /// Not pooled and without a data provider, so message lookups throw WTDataNotReadyException
        /// and the Safe message methods return their defaults.
        /// </summary>
        public static WTLanguage GetDummyInstance()
        {
            return new WTLanguage(null, "OBRETIX", "", "");
        }
    }
}
