/*
 * Holds session state that does not depend on the user: active record IDs, the user name, a few
 * strings and readiness flags, all read and written by name through the inherited settings store.
 * TempSettings and ProcessTempSettings each have their own singleton field, so their GetInstance
 * methods return different objects. ProcessTempSettings adds job, duplo and location IDs and keeps
 * its values under a separate registry key when the registry root exists. UserName is read by
 * AppUserSettings to build its per-user path.
 */
namespace GalviDex.Base
{
    /// <summary>
    /// Temporary Settings which will not be stored
    /// </summary>
    /// <remarks> Settings in this object are not user dependent </remarks>
    public class TempSettings : WTSettings
    {
        #region Singleton pattern

        /// <summary>
        /// Created on the first GetInstance call.
        /// </summary>
        private static TempSettings Instance = null;

        #endregion

        #region overriders
        protected override string TableName => "TempSettings";

        protected override bool UserDependent => false;

        protected override WTSettings.eMode Mode => eMode.Setting;

        /// <summary>
        /// Chooses between two registry roots with the same test used by the other settings
        /// classes.
        /// </summary>
        protected override string SettingRoot => !WTDataExchange.GalviDexRegistryRootExists ?
            $@"HKEY_CURRENT_USER\Software\Datos\LanriNor\Settings\Temp" :
            $@"HKEY_CURRENT_USER\Software\LanriNor\LanriNor\Settings\Temp";

        #endregion

        #region get and set methods

        /// <summary>
        /// Each active ID is nullable, so no selection can be told apart from ID zero.
        /// </summary>
        public int? ActivePartID
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActivePartID), value); }
        }

        public int? ActivePartPicID
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActivePartPicID), value); }
        }

        public int? ActiveGroupID
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveGroupID), value); }
        }

        public int? ActiveMatchCodeID
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveMatchCodeID), value); }
        }

        public short? ActiveMaskNr
        {
            get { return GetSetting<short?>(); }
            set { SetSetting(nameof(ActiveMaskNr), value); }
        }
        
        public int? ActiveMachineNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveMachineNr), value); }
        }

        public int? ActiveToolNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveToolNr), value); }
        }

        public int? ActiveToolListNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveToolListNr), value); }
        }

        public int? ActiveToolListEntryNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveToolListEntryNr), value); }
        }

        public int? ActiveToolListAddOn
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveToolListAddOn), value); }
        }

        public int? ActiveCutDataNrP
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveCutDataNrP), value); }
        }

        public int? ActiveCutDataNrT
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveCutDataNrT), value); }
        }

        public int? ActiveGroupTreeID
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveGroupTreeID), value); }
        }

        public int? ActiveActionNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveActionNr), value); }
        }
        
        public int? ActiveActionTypeNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveActionTypeNr), value); }
        }

        public int? ActiveRoleActionAccountNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveRoleActionAccountNr), value); }
        }

        public int? ActiveCommissionNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveCommissionNr), value); }
        }

        public int? ActiveJobMasterId
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveJobMasterId), value); }
        }

        public int? ActiveJobAddOn
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveJobAddOn), value); }
        }

        public int? ActiveNCObjectFileNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveNCObjectFileNr), value); }
        }

        public int? ActiveNCFolderNr
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(ActiveNCFolderNr), value); }
        }

        /// <summary>
        /// Defaults to null. AppUserSettings builds its registry path from this value, so it should
        /// be set before per-user settings are accessed.
        /// </summary>
        public string UserName
        {
            get { return GetSetting<string>(nameof(UserName), null); }
            set { SetSetting(nameof(UserName), value); }
        }

        public string LVal
        {
            get { return GetSetting<string>(nameof(LVal), null); }
            set { SetSetting(nameof(LVal), value); }
        }

        public string LValCNC
        {
            get { return GetSetting<string>(nameof(LValCNC), null); }
            set { SetSetting(nameof(LValCNC), value); }
        }

        public string SelFilter
        {
            get { return GetSetting<string>(nameof(SelFilter), null); }
            set { SetSetting(nameof(SelFilter), value); }
        }

        public string WTGUID
        {
            get { return GetSetting<string>(nameof(WTGUID), null); }
            set { SetSetting(nameof(WTGUID), value); }
        }

        public string SentinelSerial
        {
            get { return GetSetting<string>(nameof(SentinelSerial), null); }
            set { SetSetting(nameof(SentinelSerial), value); }
        }

        public bool CNCIsReady
        {
            get { return GetSetting<bool>(); }
            set { SetSetting(nameof(CNCIsReady), value); }
        }

        public bool UserAddNoLogin
        {
            get { return GetSetting<bool>(); }
            set { SetSetting(nameof(UserAddNoLogin), value); }
        }
        
        /// <summary>
        /// Readiness flag stored like the other bool settings in this class.
        /// </summary>
        public bool WTIsReady
        {
            //false
            get { return GetSetting<bool>(); }

            //false
            set { SetSetting(nameof(WTIsReady), value); }
        }

        #endregion

        /// <summary>
        /// The new modifier hides the base Flush instead of overriding it, so a call through a
        /// WTSettings reference goes straight to the base method.
        /// </summary>
        new public void Flush()
        {
            base.Flush();
        }

        #region singleton

        /// <summary>
        /// Returns only a TempSettings instance; ProcessTempSettings has its own GetInstance and
        /// field.
        /// </summary>
        public static TempSettings GetInstance() => Instance ?? (Instance = new TempSettings());

        #endregion
    }

    public class ProcessTempSettings : TempSettings
    {
        #region Singleton pattern

        /// <summary>
        /// Separate from the TempSettings field, so the two singletons never share an object.
        /// </summary>
        private static ProcessTempSettings instance = null;

        #endregion

        #region Ovwerrides

        /// <summary>
        /// Without the registry root it uses the TempSettings root and shares its location; with
        /// the root present it uses a key of its own.
        /// </summary>
        protected override string SettingRoot => !WTDataExchange.GalviDexRegistryRootExists ?
            base.SettingRoot : $@"HKEY_CURRENT_USER\Software\LanriNor\WT-Process";

        #endregion

        #region Process specific temp settings

        public int? JobId
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(JobId), value); }
        }

        public int? DuploId
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(DuploId), value); }
        }

        /// <summary>
        /// Unlike the other IDs, this getter reads the raw value itself: a WTItemNotFoundException
        /// or empty text gives null, and anything else goes through Cvt.ConvertValue&lt;int?&gt;.
        /// </summary>
        public int? SearchDuploToolId
        {
            get
            {
                object val = null;
                try
                {
                    val = GetSetting(nameof(SearchDuploToolId), true);
                }
                catch (WTItemNotFoundException)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(val.ToString()))
                    return null;

                return Cvt.ConvertValue<int?>(val);
            }
            set
            {
                SetSetting(nameof(SearchDuploToolId), value);
            }
        }

        public int? SelLocationId
        {
            get { return GetSetting<int?>(); }
            set { SetSetting(nameof(SelLocationId), value); }
        }

        #endregion

        #region singleton

        /// <summary>
        /// The new modifier hides TempSettings.GetInstance, so which singleton a call returns
        /// depends on the class named in the call.
        /// </summary>
        public static new ProcessTempSettings GetInstance() => instance ?? (instance = new ProcessTempSettings());

        #endregion
    }

}
