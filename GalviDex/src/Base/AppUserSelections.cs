/*
 * Keeps each user's list and filter selections in the registry, under a path ending in the current
 * user name, through the base class's registry read and write. Each property reads its value
 * through GetSetting with its own name as the key and falls back to its coded default when nothing
 * is stored. Each setter writes the value, or removes it when the value is null, and raises
 * PropertyChanged. Because the class is user dependent, the base ReRead and WriteToDB copy these
 * values from and to AppUserSelections rows filtered by AppUserId. One instance is created on
 * first use, and it keeps SelSiteNr in step with the current site.
 */
namespace GalviDex.Base
{
    using System;
    using static DataEditorSelectLWTHelpers;
    using static EditSimpleToolParamsHelpers;
    using static EquPartTypeHelpers;
    using static MenuSAImport;
    using static OperationExport;
    using static ReadRTLStackHelpers;

    public class AppUserSelections : WTSettings
    {
        // Singleton pattern
        static AppUserSelections Instance;

        protected override string TableName => "AppUserSelections";
        /// <summary>
        /// User dependent: base database queries add an AppUserId filter, and inserts carry the
        /// user id.
        /// </summary>
        protected override bool UserDependent => true;
        /// <summary>
        /// Database rows are keyed by the Selection column, which holds the property name.
        /// </summary>
        protected override eMode Mode => eMode.Selection;
        /// <summary>
        /// Both paths end in the current user name from TempSettings, so each user on the machine
        /// has separate registry values. Which root is used depends on whether the program's
        /// registry root exists.
        /// </summary>
        protected override string SettingRoot
        {
            get
            {
                if(WTDataExchange.GalviDexRegistryRootExists)
                    return $"HKEY_CURRENT_USER\\Software\\LanriNor\\LanriNor\\Selections\\{TempSettings.GetInstance().UserName}";
                else
                    return "HKEY_CURRENT_USER\\Software\\Datos\\LanriNor" + $"\\Selections\\{TempSettings.GetInstance().UserName}";
            }
        }

        /// <summary>
        /// Non-nullable, so a missing value reads as 0 rather than null.
        /// </summary>
        public int SelOwnerNr
        {
            get { return GetSetting(defaultValue: 0); }
            set { SetSetting(Value: value); }
        }

        /// <summary>
        /// Nullable number: a missing value reads as null, and assigning null deletes the registry
        /// value instead of storing anything. The same holds for the other int? selections.
        /// </summary>
        public int? SelAddressNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        public int? SelAccountNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        public int? SelPartID
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        public int? SelClassNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        public int? SelMachineNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        /// <summary>
        /// Also writes SelMachineNr, so the shared machine selection follows whichever of the L or
        /// T variants was set last, while each variant keeps its own value. Each set raises two
        /// PropertyChanged events.
        /// </summary>
        public int? SelMachineNrL
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); SetSetting("SelMachineNr", Value: value); }
        }

        public int? SelMachineNrT
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); SetSetting("SelMachineNr", Value: value); }
        }

        public int? SelMaterialNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        public int? SelMatClassNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        public int? SelNCMachineNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        public int? SelStatusNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        public int? SelNCObjectTypeNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        /// <summary>
        /// Text filters read as empty when nothing is stored. Being strings, they go to the ValC
        /// column when written to the database.
        /// </summary>
        public string SelIdentFilter
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        public string SelKundeFilter
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        public string SelRefFilter
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        public string SelTeileFilter
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        public string SelDrawingIdxFilter
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        public string SelWorkSeqFilter
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        public string SelMatFormFilter1
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        public string SelMatFormFilter2
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        public string SelMatFormFilter3
        {
            get { return GetSetting(defaultValue: string.Empty); }
            set { SetSetting(Value: value); }
        }

        /// <summary>
        /// Enum view over SelMatFormModeAsInt: reads and writes go through that integer property,
        /// so the value is stored only under the integer's name.
        /// </summary>
        [SettingDetails(false, true)]
        public SelectMaterialFormMode SelMatFormMode
        {
            get { return (SelectMaterialFormMode)SelMatFormModeAsInt; }
            set { SelMatFormModeAsInt = (int)value; }
        }

        /// <summary>
        /// Stored as an integer, which goes to ValL in the database. With nothing stored it reads
        /// 1, which SelMatFormMode casts to the enum member with that value.
        /// </summary>
        public int SelMatFormModeAsInt
        {
            get { return GetSetting(defaultValue: 1); }
            set { SetSetting(Value: value); }
        }

        public string SelMatFormDMC
        {
            get { return GetSetting(defaultValue: "111"); }
            set { SetSetting(Value: value); }
        }

        /// <summary>
        /// Bool selections go to the ValB column. A missing value reads as the coded default.
        /// </summary>
        public bool SelPreferred
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelRCStatesAll
        {
            // When WTRC is disabled, the getter ignores the stored value and reports true. The
            // setter still stores whatever it is given.
            get { return WTApplication.IsWTRCEnabled ? GetSetting(defaultValue: true) : true; }
            set { SetSetting(Value: value); }
        }

        public bool SelRCStatesFreeOnly
        {
            // Counterpart of SelRCStatesAll: without WTRC it reads false, whatever is stored.
            get { return WTApplication.IsWTRCEnabled ? GetSetting(defaultValue: false) : false; }
            set { SetSetting(Value: value); }
        }

        public bool SelClassesAll
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        
        public bool SelMachinesAll
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        
        /// <summary>
        /// Like SelMachineNrL, this also writes the shared SelMachinesAll flag, so that flag
        /// matches whichever variant was set last.
        /// </summary>
        public bool SelMachinesAllL
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); SetSetting("SelMachinesAll", Value: value); }
        }

        
        public bool SelMachinesAllT
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); SetSetting("SelMachinesAll", Value: value); }
        }

        
        public bool SelAccountsAll
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelAvailability
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        
        public bool SelMaterialsAll
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelExactIdentFilter
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelExactKundeFilter
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelExactRefFilter
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelExactTeileFilter
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        
        /// <summary>
        /// Defaults to true, as do SelNCStatusAll, SelSitesAll, SelDifInserts and
        /// SelDifAdjustments; the other flags in this class default to false.
        /// </summary>
        public bool SelNCMachinesAll
        {
            get { return GetSetting(defaultValue: true); }
            set { SetSetting(Value: value); }
        }

        
        public bool SelStatusAll
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        
        public bool SelNCStatusAll
        {
            get { return GetSetting(defaultValue: true); }
            set { SetSetting(Value: value); }
        }

        public bool SelExactDrawingIdxFilter
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelExactWorkSeqFilter
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelMatFormMyMatOnly
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelMatchCodesAll
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool AllOwners
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelActiveGroups
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelUpperGroups
        {
            get { return GetSetting(defaultValue: false); }
            set { SetSetting(Value: value); }
        }

        public bool SelSitesAll
        {
            get { return GetSetting(defaultValue: true); }
            set { SetSetting(Value: value); }
        }

        /// <summary>
        /// Receives the current site number from LocalSettings in the constructor and in the
        /// site-change handler. A null site number removes the stored value.
        /// </summary>
        [SettingDetails(false, true)]
        public int? SelSiteNr
        {
            get { return GetSetting<int?>(defaultValue: null); }
            set { SetSetting(Value: value); }
        }

        /// <summary>
        /// Non-nullable, so a missing value reads as 0.
        /// </summary>
        public int SelStockModeNr
        {
            get { return GetSetting(defaultValue: 0); }
            set { SetSetting(Value: value); }
        }
        
        public bool SelDifInserts
        {
            get { return GetSetting(defaultValue: true); }
            set { SetSetting(Value: value); }
        }
        
        public bool SelDifAdjustments
        {
            get { return GetSetting(defaultValue: true); }
            set { SetSetting(Value: value); }
        }
        
        /// <summary>
        /// Creates the single instance on the first call; that call also subscribes to site changes
        /// and copies the current site.
        /// </summary>
        public static AppUserSelections GetInstance()
        {
            return Instance ?? (Instance = new AppUserSelections());
        }

        /// <summary>
        /// The base constructor runs first and sorts the property names into type lists. The
        /// handler is then attached, and SelSiteNr is set, which writes the registry and raises
        /// PropertyChanged before the instance is returned.
        /// </summary>
        private AppUserSelections() : base()
        {
            LocalSettings.GetInstance().CurrentSiteChanged += AppUserSelections_CurrentSiteChanged;
            SelSiteNr = LocalSettings.GetInstance().SiteNr;
        }

        /// <summary>
        /// Attached in the constructor and called on every CurrentSiteChanged raised by
        /// LocalSettings.
        /// </summary>
        private void AppUserSelections_CurrentSiteChanged(object sender, EventArgs e)
        {
            // This is just copying the current site to the SelS... variables that are necessary (and validated) for the SQL filters
            // It doesn't actually matter if we don't have matching select values
            SelSiteNr = LocalSettings.GetInstance().SiteNr;
        }
    }
}
