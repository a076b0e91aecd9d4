/*
 * Holds application-wide settings in the AppSettings database table instead of the registry. It
 * overrides the base read and write methods, so each property getter queries the table through its
 * data provider and each setter issues an UPDATE or INSERT. One shared instance is created on
 * first use with the default data provider. ReRead switches to another provider and then writes
 * default values for properties flagged to be created when absent. The eight NC header caption
 * properties fall back to a language caption on first read and store it, and
 * CreateQryNCFFieldNames exposes those captions as columns of a view.
 */
namespace GalviDex.Base
{
    using System;
    using System.Data.Common;
    using System.Runtime.CompilerServices;

    public class AppSettings : WTSettings
    {
        // Singleton pattern
        static AppSettings Instance;

        /// <summary>
        /// Provider that every read and write goes through; ReRead replaces it, so later reads and
        /// writes hit the new database.
        /// </summary>
        WTDataProvider WTDP;
        protected override string TableName => "AppSettings";
        /// <summary>
        /// Not user dependent, so these queries get no AppUserId filter and inserts have no
        /// AppUserId column.
        /// </summary>
        protected override bool UserDependent => false;
        /// <summary>
        /// The mode name is the key column, so rows are matched where the Setting column equals the
        /// property name.
        /// </summary>
        protected override eMode Mode => eMode.Setting;
        /// <summary>
        /// The registry path is chosen by whether WTDataExchange reports the program's registry
        /// root; the GetSetting and SetSetting overrides below read and write the database instead.
        /// </summary>
        protected override string SettingRoot
        {
            get
            {
                return WTDataExchange.GalviDexRegistryRootExists ? "HKEY_CURRENT_USER\\Software\\LanriNor\\LanriNor\\Settings" : "HKEY_CURRENT_USER\\Software\\Datos\\LanriNor\\Settings";
            }
        }

        public int TrackMode
        {
            get { return GetSetting(defaultValue: 1); }
            set { SetSetting(Value: value); }
        }

        public int TrackMethod
        {
            get { return GetSetting(defaultValue: 0); }
            set { SetSetting(Value: value); }
        }

        /// <summary>
        /// Returns the stored caption for the calling property, for example NCFNameH when called
        /// from its getter. A missing row yields the default empty string, and a stored empty
        /// string is treated the same way. In either case the caption is taken from the NC language
        /// entries under ctrlName and saved, so the next read finds it in the table.
        /// </summary>
        string GetNCHeaderName([CallerMemberName] string headerField = null, string ctrlName = null)
        {
            var ncName = GetSetting(headerField, string.Empty);
            if (ncName == string.Empty)
            {
                ncName = WTLanguage.GetInstance("NC").GetEntry("NC", "NCFolder", ctrlName).Caption;
                SetSetting(headerField, ncName);
            }
            return ncName;
        }

        public void CreateQryNCFFieldNames(WTDataProvider wtdp)
        {
            // Each getter may store a default caption as a side effect. Single quotes are doubled,
            // so a caption Tool's becomes the SQL literal 'Tool''s'.
            wtdp.CreateView("qryNCFFieldNames", 
                $"SELECT '{NCFNameH?.Replace("'", "''")}' AS NCFNameH, '{NCFDescript1H?.Replace("'", "''")}' AS NCFDescript1H, '{NCFDescript2H?.Replace("'", "''")}' AS NCFDescript2H, '{NCFDescript3H?.Replace("'", "''")}' AS NCFDescript3H, '{NCFInfo1H?.Replace("'", "''")}' AS NCFInfo1H, '{NCFInfo2H?.Replace("'", "''")}' AS NCFInfo2H, '{NCFInfo3H?.Replace("'", "''")}' AS NCFInfo3H, '{NCFInfo4H?.Replace("'", "''")}' AS NCFInfo4H " +
                "FROM WTData;");
        }

        public string NCFNameH
        {
            get { return GetNCHeaderName(ctrlName: "cmtName"); }
            set { SetSetting(Value: value); }
        }

        public string NCFDescript1H
        {
            get { return GetNCHeaderName(ctrlName: "cmtDescript1"); }
            set { SetSetting(Value: value); }
        }

        public string NCFDescript2H
        {
            get { return GetNCHeaderName(ctrlName: "cmtDescript2"); }
            set { SetSetting(Value: value); }
        }

        public string NCFDescript3H
        {
            get { return GetNCHeaderName(ctrlName: "cmtDescript3"); }
            set { SetSetting(Value: value); }
        }

        public string NCFInfo1H
        {
            get { return GetNCHeaderName(ctrlName: "cmtInfo1"); }
            set { SetSetting(Value: value); }
        }

        public string NCFInfo2H
        {
            get { return GetNCHeaderName(ctrlName: "cmtInfo2"); }
            set { SetSetting(Value: value); }
        }

        public string NCFInfo3H
        {
            get { return GetNCHeaderName(ctrlName: "cmtInfo3"); }
            set { SetSetting(Value: value); }
        }

        public string NCFInfo4H
        {
            get { return GetNCHeaderName(ctrlName: "cmtInfo4"); }
            set { SetSetting(Value: value); }
        }

        public bool TrackParts
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool TrackTools
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool TrackToolLists
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool WTPlus
        {
            get { return GetSetting(defaultValue: true); }
            set { SetSetting(Value: value); }
        }

        public bool ProductiveDB
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool DimmingSetupEnabled
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool RuleTesting
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }   
        
        /// <summary>
        /// Private, so instances come only from GetInstance. The base constructor has already
        /// sorted the property names into the type lists before the provider is stored.
        /// </summary>
        AppSettings(WTDataProvider wtdp)
        {
            WTDP = wtdp;
        }

        /// <summary>
        /// Creates the single instance, bound to the default data provider, on the first call and
        /// returns the same object afterwards.
        /// </summary>
        public static AppSettings GetInstance()
        {
            return Instance ?? (Instance = new AppSettings(WTDataProvider.GetDefaultInstance()));
        }

        /// <summary>
        /// Runs the base select query against the current provider, reading ValB, ValC or ValL
        /// according to the property type. No matching row throws WTItemNotFoundException, which
        /// the generic GetSetting turns into the property's default and SettingExists turns into
        /// false.
        /// </summary>
        protected override object GetSetting(string settingName, bool castResult = true, Type targetType = null)
        {
            using (var ds = WTDP.OpenDataset(GetSelectQuery(settingName, GetTypeChar(settingName)), null, null))
            {
                if (ds.IsEmpty())
                {
                    throw new WTItemNotFoundException($"Setting value is not found: {settingName}");
                }
                return castResult ? CastSettingValue(settingName, ds.GetFieldValue(settingName), targetType) :
                                    ds.GetFieldValue(settingName);
            };
        }

        /// <summary>
        /// For each public property whose SettingDetails has CreateIfAbsent set, the getter returns
        /// the stored value or its default, and the setter writes it back, inserting a row where
        /// none existed. Properties without the attribute are left alone.
        /// </summary>
        public void CreateWithDefaults()
        {
            foreach (var p in GetType().GetProperties())
            {
                var x = p.GetCustomAttributes(typeof(SettingDetails), false);
                if (x.Length == 1 && (x[0] as SettingDetails).CreateIfAbsent)
                {
                    p.SetValue(this, p.GetValue(this));
                }
            }
        }

        public override void SetSetting([CallerMemberName] string SettingName = null, object Value = null)
        {
            WTDP.ExecuteNonQuery(GetUpdateOrInsertQuery(SettingName, GetTypeChar(SettingName), -1, SettingExists(SettingName), string.Empty),
                new[] { "@SettingVal" }, new object[] { Value }, null, null, false);
            OnPropertyChanged(SettingName);
        }

        /// <summary>
        /// Points the instance at the other database before writing defaults, so CreateWithDefaults
        /// inserts any missing rows there.
        /// </summary>
        public override void ReRead(WTDataProvider wtdp, int AppUserId)
        {
            WTDP = wtdp; // Switch to new DB
            CreateWithDefaults();
        }

        public override void WriteToDB(WTDataProvider wtdp, int AppUserId)
        {
        }
    }
}
