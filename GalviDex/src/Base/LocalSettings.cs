/*
 * Keeps settings that do not depend on the user, as a lock-guarded singleton backed by the
 * inherited settings store and mirrored to WTLSet.xml in the application data directory.
 * ReReadFromXml loads every known setting found in that XML into the store, or seeds defaults when
 * the XML is absent. WriteToXml creates or extends it so every known name has an element, then
 * writes the current values of the writable settings only. Known names come from the inherited
 * lists SettingListB, SettingListC and SettingListL. A store change named SiteNr is passed on as
 * CurrentSiteChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace GalviDex.Base
{
    /// <summary>
    /// Application Settings which are stored locally in the file WTLSet.xml
    /// </summary>
    /// <remarks> Settings in this object are not user dependent </remarks>
    public class LocalSettings : WTSettings
    {
        #region static setting accessor

        /// <summary>
        /// Serializes singleton creation so a single instance is built and the PropertyChanged
        /// handler is attached once.
        /// </summary>
        private static readonly object LSMTLock = new object();

        private static LocalSettings Instance = null;

        #endregion

        #region overriders

        /// <summary>
        /// Used as the table name in the select and update queries at the end of the class.
        /// </summary>
        protected override string TableName => "LanriNor";

        /// <summary>
        /// Combined with the application data directory to give the XML path used by both XML
        /// methods.
        /// </summary>
        protected string XMLName => $@"WTLSet.xml";

        protected string WTLSXMLPath => Path.Combine(WTIO.WTApplicationDataDirectory, XMLName);

        protected override bool UserDependent => false;

        protected override WTSettings.eMode Mode => eMode.Setting;

        /// <summary>
        /// Chooses between two registry roots depending on
        /// WTDataExchange.GalviDexRegistryRootExists; unlike the per-user root, no user name is
        /// appended.
        /// </summary>
        protected override string SettingRoot => !WTDataExchange.GalviDexRegistryRootExists ?
            $@"HKEY_CURRENT_USER\Software\Datos\LanriNor\Settings" :
            $@"HKEY_CURRENT_USER\Software\LanriNor\LanriNor\Settings";

        #endregion

        #region get and set methods

        public bool WTInitialized
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(WTInitialized), value); }
        }

        public bool Menu1Collapsed
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(Menu1Collapsed), value); }
        }

        public bool Menu2Collapsed
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(Menu2Collapsed), value); }
        }

        public bool Menu3Collapsed
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(Menu3Collapsed), value); }
        }

        public bool Menu4Collapsed
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(Menu4Collapsed), value); }
        }

        public bool Menu5Collapsed
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(Menu5Collapsed), value); }
        }

        public string PreviousUser
        {
            get { return GetSetting(nameof(PreviousUser), string.Empty); }

            set { SetSetting(nameof(PreviousUser), value); }
        }

        public bool UseWinLogon
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(UseWinLogon), value); }
        }

        public bool UseAutoLogon
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(UseAutoLogon), value); }
        }

        public bool NoDispSSlow
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(NoDispSSlow), value); }
        }

        public bool NoDispSOld
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(NoDispSOld), value); }
        }

        public bool NoDispCOld
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(NoDispCOld), value); }
        }

        public bool NoDispDBSize
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(NoDispDBSize), value); }
        }

        public bool SkipStockCheck
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(SkipStockCheck), value); }
        }

        /// <summary>
        /// When the store reports a PropertyChanged named SiteNr, the static handler raises
        /// CurrentSiteChanged.
        /// </summary>
        public Int32? SiteNr
        {
            get { return GetSetting<Int32?>(); }

            set { SetSetting(nameof(SiteNr), value); }
        }

        public bool BatchRebuild
        {
            get { return GetSetting<bool>(); }

            set { SetSetting(nameof(BatchRebuild), value); }
        }

        public event EventHandler CurrentSiteChanged;
        protected void OnCurrentSiteChanged(EventArgs e) => CurrentSiteChanged?.Invoke(this, e);

        /// <summary>
        /// These properties have no setter, so GetSettingNames(readWriteOnly: true) leaves them out
        /// and WriteToXml never overwrites their elements. ReReadFromXml can still load them from
        /// the XML, because it sets values by name.
        /// </summary>
        public string LogisticsHistory
        {
            get { return GetSetting(nameof(LogisticsHistory), string.Empty); }
        }

        public string ToolExec
        {
            get { return GetSetting(nameof(ToolExec), string.Empty); }
        }

        public string ToolExecHint
        {
            get { return GetSetting(nameof(ToolExecHint), string.Empty); }
        }

        public string JobExec
        {
            get { return GetSetting(nameof(JobExec), string.Empty); }
        }

        public string JobExecHint
        {
            get { return GetSetting(nameof(JobExecHint), string.Empty); }
        }

        public string DuploMoveExec
        {
            get { return GetSetting(nameof(DuploMoveExec), string.Empty); }
        }

        public string CutDataExec
        {
            get { return GetSetting(nameof(CutDataExec), string.Empty); }
        }

        public string CutDataExecHint
        {
            get { return GetSetting(nameof(CutDataExecHint), string.Empty); }
        }

        public string WorkstationName
        {
            get { return GetSetting(nameof(WorkstationName), string.Empty); }
        }

        public string SQLConnectionTimeout
        {
            get { return GetSetting(nameof(SQLConnectionTimeout), string.Empty); }
        }

        public bool SkipCatalogUpdate
        {
            //false
            get { return GetSetting<bool>(); }
        }

        /// <summary>
        /// Defaults to true when unset, while the other bool settings here use
        /// GetSetting&lt;bool&gt;() without an explicit default.
        /// </summary>
        public bool Use3DHardwareAcceleration
        {
            //true
            get { return GetSetting(nameof(Use3DHardwareAcceleration), true); }
        }

        public bool StarterPackage
        {
            //false
            get { return GetSetting<bool>(); }
        }

        #endregion

        #region singleton

        public static LocalSettings GetInstance()
        {
            lock (LSMTLock)
            {
                if (Instance == null)
                {
                    Instance = new LocalSettings();
                    // Attached only when the instance is created, under the lock.
                    Instance.PropertyChanged += Instance_PropertyChanged;
                }
            }

            return Instance;
        }

        /// <summary>
        /// Uses the static Instance rather than sender; both are the single LocalSettings object.
        /// </summary>
        private static void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SiteNr))
            {
                Instance.OnCurrentSiteChanged(new EventArgs());
            }
        }

        #endregion

        #region XML access

        public void ReReadFromXml()
        {
            Flush();
            try
            {
                if (File.Exists(WTLSXMLPath))
                {
                    XDocument SettingsXml = XDocument.Load(WTLSXMLPath);
                    // Uses the full name list, so read-only settings are loaded too; elements
                    // whose names are not known are skipped.
                    List<String> SIPropNames = GetSettingNames(readWriteOnly: false);

                    // Descendants walks nested elements at any depth below LocalSettings, not just
                    // its direct children. Values are passed as text, and turning them into the
                    // property's type is left to SetSetting.
                    foreach (XElement SettingElem in SettingsXml.Descendants("LocalSettings").Descendants())
                    {
                        if (SIPropNames.Contains(SettingElem.Name.LocalName))
                        {
                            SetSetting(SettingElem.Name.LocalName, SettingElem.Value);
                        }
                    }

                }
                else
                {
                    // With no XML present, four defaults are applied through the setters; nothing
                    // is written to disk here.
                    PreviousUser = "Admin";
                    UseAutoLogon = true;
                    WTInitialized = false;
                    SiteNr = 0;
                }
            }
            catch(XmlException ex)
            {
                // Only malformed XML is wrapped, with the path prepended to the message; I/O and
                // other exceptions pass through unchanged.
                throw new WTException(string.Format("{0}:\n\n{1}", WTLSXMLPath, ex.Message));
            }
        }

        public void WriteToXml()
        {
            XDocument SettingsXml = new XDocument();
            // For XML that already exists, elements are added only for known names missing from
            // the root; existing values are left here and overwritten below for writable settings.
            if (File.Exists(WTLSXMLPath))
            {
                Type LSType = this.GetType();
                SettingsXml = XDocument.Load(WTLSXMLPath);

                foreach (String SettingName in GetSettingNames(readWriteOnly: false))
                {
                    if (SettingsXml.Root.Element(SettingName) == null)
                    {
                        SettingsXml.Root.Add(new XElement(SettingName, LSType.GetProperty(SettingName).GetValue(this, null)));
                    }
                }
            }
            else
            {
                SettingsXml = new XDocument(new object[]  {
                                new XElement("LocalSettings")});

                Type LSType = this.GetType();
                // A new document gets one element per known name, with null values written as
                // empty text.
                GetSettingNames(readWriteOnly: false).ForEach((setting => SettingsXml.Root.Add(new XElement(setting, LSType.GetProperty(setting).GetValue(this, null) ?? String.Empty))));
            }

            List<String> SettingList = GetSettingNames(readWriteOnly: true);
            // ToList takes a snapshot because elements may be removed inside the loop, which would
            // disturb a live Descendants enumeration.
            foreach (XElement SettingElem in SettingsXml.Descendants("LocalSettings").Descendants().Where(xmlElem => xmlElem != null).ToList())
            {
                if(SettingList.Contains(SettingElem.Name.LocalName))
                {
                    Object SettingObj = this.GetType().GetProperty(SettingElem.Name.LocalName).GetValue(this, null);
                    // A null value removes the element, so null is stored as a missing element
                    // rather than empty text. For example, a null SiteNr drops its element, and
                    // the next ReReadFromXml leaves SiteNr unset.
                    if (SettingObj != null)
                    {
                        SettingElem.SetValue(SettingObj);
                    }
                    else
                    {
                        SettingElem.Remove();
                    }
                }
            }

            SettingsXml.Save(WTLSXMLPath);
        }

        /// <summary>
        /// Combines the three inherited name lists. With readWriteOnly, it removes the name of
        /// every public property of the runtime type that lacks a public setter; List.Remove drops
        /// only the first match of a repeated name.
        /// </summary>
        private List<String> GetSettingNames(bool readWriteOnly)
        {
            List<String> Result = new List<String>();
            Result.AddRange(SettingListB);
            Result.AddRange(SettingListC);
            Result.AddRange(SettingListL);

            if(readWriteOnly)
            {
                foreach (PropertyInfo PInfo in this.GetType().GetProperties())
                {
                    if (PInfo.GetSetMethod() == null)
                    {
                        Result.Remove(PInfo.Name);
                    }
                }
            }

            return Result;
        }

#endregion

        /// <summary>
        /// WHERE 1=1 makes the select and update apply to every row of the table; insert and delete
        /// are not supported, so only existing rows are read and updated.
        /// </summary>
        protected override string GetSelectQuery(string FieldName, WTSettings.STypeChar SettingType) => $"SELECT [{FieldName}] FROM [{TableName}] WHERE 1=1";

        protected override string GetUpdateQuery(string FieldName, WTSettings.STypeChar settingType) => $"UPDATE [{TableName}] SET [{FieldName}] = @SettingVal WHERE 1=1";

        protected override string GetInsertQuery(string FieldName, WTSettings.STypeChar settingType, int AppUserId) => throw new NotSupportedException();

        protected override string GetDeleteQuery(string FieldName) => throw new NotSupportedException();


    }
}
