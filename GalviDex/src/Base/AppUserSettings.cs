/*
 * Holds settings tied to the logged-in user as a lazily created singleton, reading and writing
 * each value by name through the inherited GetSetting and SetSetting. Where values are stored
 * comes from SettingRoot, which switches between two registry roots and appends the user name held
 * by TempSettings, so that name should be set before any per-user value is read. Two methods turn
 * current settings into database views by embedding them as quoted SQL text or bracketed column
 * names. Setting MasterOwnerNr also raises MasterOwnerNrChanged.
 */
using System;

namespace GalviDex.Base
{
    /// <summary>
    /// Application user specific settings 
    /// </summary>
    /// <remarks>Settings are relate to the current logged in user</remarks>
    public class AppUserSettings : WTSettings
    {
        #region static setting accessor

        /// <summary>
        /// Created on the first GetInstance call and returned on every later call.
        /// </summary>
        private static AppUserSettings Instance = null;

        #endregion

        #region overriders

        protected override string TableName => "AppUserSettings";

        protected override bool UserDependent => true;

        protected override WTSettings.eMode Mode => eMode.Setting;

        /// <summary>
        /// Evaluated on each read, so it follows the current TempSettings user name; a null user
        /// name is interpolated as empty text, leaving the path ending in "Users\".
        /// </summary>
        protected override string SettingRoot => !WTDataExchange.GalviDexRegistryRootExists ?
            $@"HKEY_CURRENT_USER\Software\Datos\LanriNor\Settings\Users\{TempSettings.GetInstance().UserName}" :
            $@"HKEY_CURRENT_USER\Software\LanriNor\LanriNor\Settings\Users\{TempSettings.GetInstance().UserName}";

        #endregion

        /// <summary>
        /// creating a view depending on the current user settings
        /// </summary>
        /// <param name="WTDP"></param>
        public void CreateQryUserAddress(WTDataProvider WTDP)
        {
            // stores user specific settings in tables
            WTDP.CreateView("qryUserAddress", $"SELECT '{SqlText(UAddr1)}' AS UAddr1, '{SqlText(UAddr2)}' AS UAddr2, '{SqlText(UAddr3)}' AS UAddr3, '{SqlText(UAddr4)}' AS UAddr4, '{SqlText(UTel)}' AS UTel, '{SqlText(UFax)}' AS UFax FROM WTData;");
        }

        /// <summary>
        /// For each of the three material fields, the view returns the configured name as text
        /// (MFnName) and the Materials column of that name (MaterialFieldN). With the defaults,
        /// field 1 becomes 'StNr' AS MF1Name, [StNr] AS MaterialField1, so each configured name
        /// must be an existing Materials column. The view holds the values read now and does not
        /// follow later changes until it is recreated.
        /// </summary>
        public void CreateQryMaterials4User(WTDataProvider WTDP)
        {
            // stores user specific settings in tables
            WTDP.CreateView("qryMaterials4User", "SELECT Nr, MatClassNr, Description, Quality, " +
                $"'{SqlText(MaterialField1)}' AS MF1Name , {SqlName(MaterialField1)} AS MaterialField1, '{SqlText(MaterialField2)}' AS MF2Name , {SqlName(MaterialField2)} AS MaterialField2, '{SqlText(MaterialField3)}' AS MF3Name , {SqlName(MaterialField3)} AS MaterialField3 FROM Materials;");
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a SQL string literal; for example
        /// O'Brien becomes O''Brien, and null becomes empty text.
        /// </summary>
        private static string SqlText(string value) => (value ?? string.Empty).Replace("'", "''");

        /// <summary>
        /// Brackets a column name and doubles any closing bracket, so a]b becomes [a]]b]; null
        /// gives the empty name [].
        /// </summary>
        private static string SqlName(string value) => "[" + (value ?? string.Empty).Replace("]", "]]") + "]";

        #region get and set methods

        public event EventHandler<ValueEventArgs<short>> MasterOwnerNrChanged;
        /// <summary>
        /// Raised on every set, including when the new value equals the old one, since the setter
        /// makes no comparison.
        /// </summary>
        private void OnMasterOwnerNrChanged(ValueEventArgs<short> e)
        {
            MasterOwnerNrChanged?.Invoke(this, e);
        }

        public short MasterOwnerNr
        {
            get { return GetSetting<short>(); }

            set
            {
                // The value is stored before the event is raised, so handlers that read
                // MasterOwnerNr see the new value.
                SetSetting(nameof(MasterOwnerNr), value);
                OnMasterOwnerNrChanged(new ValueEventArgs<short>(value));
            }
        }

        public Int32 ShownRCStates
        {
            //15
            get { return GetSetting(nameof(ShownRCStates), 15); }

            //15
            set { SetSetting(nameof(ShownRCStates), value); }
        }

        /// <summary>
        /// The value is used as both a caption and a column name in qryMaterials4User.
        /// </summary>
        public String MaterialField1
        {
            //StNr
            get { return GetSetting(nameof(MaterialField1), "StNr"); }

            //StNr
            set { SetSetting(nameof(MaterialField1), value); }
        }

        public String MaterialField2
        {
            //DIN
            get { return GetSetting(nameof(MaterialField2), "DIN"); }

            //DIN
            set { SetSetting(nameof(MaterialField2), value); }
        }

        public String MaterialField3
        {
            //AFNOR
            get { return GetSetting(nameof(MaterialField3), "AFNOR"); }

            //AFNOR
            set { SetSetting(nameof(MaterialField3), value); }
        }

        /// <summary>
        /// The four address lines and the phone and fax values default to empty text and feed
        /// qryUserAddress.
        /// </summary>
        public String UAddr1
        {
            get { return GetSetting(nameof(UAddr1), string.Empty); }
            set { SetSetting(nameof(UAddr1), value); }
        }

        public String UAddr2
        {
            get { return GetSetting(nameof(UAddr2), string.Empty); }
            set { SetSetting(nameof(UAddr2), value); }
        }

        public String UAddr3
        {
            get { return GetSetting(nameof(UAddr3), string.Empty); }
            set { SetSetting(nameof(UAddr3), value); }
        }

        public String UAddr4
        {
            get { return GetSetting(nameof(UAddr4), string.Empty); }
            set { SetSetting(nameof(UAddr4), value); }
        }

        public String UTel
        {
            get { return GetSetting(nameof(UTel), string.Empty); }
            set { SetSetting(nameof(UTel), value); }
        }

        public String UFax
        {
            get { return GetSetting(nameof(UFax), string.Empty); }
            set { SetSetting(nameof(UFax), value); }
        }

        public String MasterIdent
        {
            get { return GetSetting(nameof(MasterIdent), string.Empty); }
            set { SetSetting(nameof(MasterIdent), value); }
        }

        #endregion

        #region singleton

        /// <summary>
        /// This singleton is separate from the TempSettings and LocalSettings instances.
        /// </summary>
        public static AppUserSettings GetInstance() => Instance ?? (Instance = new AppUserSettings());

        #endregion
    }
}
