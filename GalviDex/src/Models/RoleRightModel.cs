/*
 * Holds one role's rights as a flat set of boolean flags, together with a role list and a selected
 * role. Every flag is a private field exposed through a property whose setter hands the new value
 * to the inherited SetField, so all writes share one path. A new instance has every flag false,
 * and ResetRights returns the flags to that state without touching Roles, SelectedRole or
 * IsAdministrationEnabled. Nothing in the class links flags to one another or to SelectedRole, so
 * loading a role's rights means setting each property from outside.
 */
using System.Collections.ObjectModel;

namespace GalviDex.Models {
    /// <summary>
    /// Derives from BaseModel, which supplies SetField; there is no constructor, so all state
    /// starts at its default values.
    /// </summary>
    public class RoleRightModel : BaseModel {
        /// <summary>
        /// The 78 flags from here to _mem are the whole right set. Each has exactly one property
        /// below and one line in ResetRights, and a flag added later needs all three or it will
        /// survive a reset.
        /// </summary>
        private bool _administration;
        private bool _qLanriNorLic;
        private bool _changePwd;
        private bool _qCNCLic;
        /// <summary>
        /// Parts, Tools, Lists, Pics and CutData each come as a triple of _R, _W and _ND flags
        /// stored separately, so nothing here makes one of the three imply another.
        /// </summary>
        private bool _parts_R;
        private bool _parts_W;
        private bool _parts_ND;
        private bool _tools_R;
        private bool _tools_W;
        private bool _tools_ND;
        private bool _toolPartsCatalog;
        private bool _lists_R;
        private bool _lists_W;
        private bool _lists_ND;
        private bool _pics_R;
        private bool _pics_W;
        private bool _pics_ND;
        private bool _cutData_R;
        private bool _cutData_W;
        private bool _cutData_ND;
        private bool _cams;
        private bool _catalogs;
        private bool _classes;
        private bool _dxfConfig;
        private bool _groups;
        private bool _machines;
        private bool _masks;
        private bool _matchCodes;
        private bool _materials;
        private bool _rptDesigner;
        /// <summary>
        /// Five PCS names (JobToolLists, Reset, JobMaster, Duplos, Locations) each get an _R and a
        /// _W flag, then one unrestricted net-list flag, then JC00 to JC80 in steps of ten, nine
        /// values, each again with _R and _W.
        /// </summary>
        private bool _pcs_JobToolLists_R;
        private bool _pcs_Reset_R;
        private bool _pcs_JobMaster_R;
        private bool _pcs_Duplos_R;
        private bool _pcs_Locations_R;
        private bool _pcs_JobToolLists_W;
        private bool _pcs_Reset_W;
        private bool _pcs_JobMaster_W;
        private bool _pcs_Duplos_W;
        private bool _pcs_Locations_W;
        private bool _pcs_UnrestrictedNetListEdit;
        private bool _pcs_JC40_W;
        private bool _pcs_JC30_W;
        private bool _pcs_JC20_W;
        private bool _pcs_JC10_W;
        private bool _pcs_JC00_W;
        private bool _pcs_JC40_R;
        private bool _pcs_JC30_R;
        private bool _pcs_JC20_R;
        private bool _pcs_JC10_R;
        private bool _psc_JC00_R;
        private bool _pcs_JC80_W;
        private bool _pcs_JC70_W;
        private bool _pcs_JC60_W;
        private bool _pcs_JC50_W;
        private bool _pcs_JC80_R;
        private bool _pcs_JC70_R;
        private bool _pcs_JC60_R;
        private bool _pcs_JC50_R;
        /// <summary>
        /// Seven NCFolder flags and four NCOFiles flags follow, each an independent bool with its
        /// own suffix.
        /// </summary>
        private bool _ncFolder_R;
        private bool _ncFolder_W;
        private bool _ncFolder_ID;
        private bool _ncFolder_CST;
        private bool _ncFolder_N;
        private bool _ncFolder_D;
        private bool _ncFolder_S;
        private bool _ncoFiles_RE;
        private bool _ncoFiles_RF;
        private bool _ncoFiles_RG;
        private bool _ncoFiles_RA;
        private bool _addresses;
        private bool _priceList;
        private bool _logisticsSetup;
        /// <summary>
        /// The three rc flags back properties spelled in lower case (rc_cascade, rc_tracking,
        /// rc_settings), and the last one's field is _rcSettings, without the inner underscore.
        /// </summary>
        private bool _rc_cascade;
        private bool _rc_tracking;
        private bool _rcSettings;
        private bool _presetting;
        private bool _mem;

        /// <summary>
        /// Kept alongside Roles, but no code here checks that it is a member of Roles, and null is
        /// accepted.
        /// </summary>
        private RoleItemModel _selectedRole;

        /// <summary>
        /// Plain auto-property: it starts null, and assigning a new collection does not pass
        /// through SetField, unlike every other property in the class.
        /// </summary>
        public ObservableCollection<RoleItemModel> Roles { get; set; }

        /// <summary>
        /// Every property below follows this shape: the getter returns the field, and the setter
        /// passes the field by ref with the new value to SetField, so any change logic lives in
        /// BaseModel and not here.
        /// </summary>
        public bool Administration {
            get => _administration;
            set => SetField(ref _administration, value);
        }

        public bool QLanriNorLic {
            get => _qLanriNorLic;
            set => SetField(ref _qLanriNorLic, value);
        }

        /// <summary>
        /// ChangePWD is backed by _changePwd; property and field also differ in case for CAMs, so
        /// search by field name when tracing a write.
        /// </summary>
        public bool ChangePWD {
            get => _changePwd;
            set => SetField(ref _changePwd, value);
        }

        public bool QCNCLic {
            get => _qCNCLic;
            set => SetField(ref _qCNCLic, value);
        }

        /// <summary>
        /// Parts_R, Parts_W and Parts_ND are set independently, so any rule between them has to be
        /// applied by the caller.
        /// </summary>
        public bool Parts_R {
            get => _parts_R;
            set => SetField(ref _parts_R, value);
        }

        public bool Parts_W {
            get => _parts_W;
            set => SetField(ref _parts_W, value);
        }

        public bool Parts_ND {
            get => _parts_ND;
            set => SetField(ref _parts_ND, value);
        }

        public bool Tools_R {
            get => _tools_R;
            set => SetField(ref _tools_R, value);
        }

        public bool Tools_W {
            get => _tools_W;
            set => SetField(ref _tools_W, value);
        }

        public bool Tools_ND {
            get => _tools_ND;
            set => SetField(ref _tools_ND, value);
        }

        public bool ToolPartsCatalog {
            get => _toolPartsCatalog;
            set => SetField(ref _toolPartsCatalog, value);
        }

        public bool Lists_R {
            get => _lists_R;
            set => SetField(ref _lists_R, value);
        }

        public bool Lists_W {
            get => _lists_W;
            set => SetField(ref _lists_W, value);
        }

        public bool Lists_ND {
            get => _lists_ND;
            set => SetField(ref _lists_ND, value);
        }

        public bool Pics_R {
            get => _pics_R;
            set => SetField(ref _pics_R, value);
        }

        public bool Pics_W {
            get => _pics_W;
            set => SetField(ref _pics_W, value);
        }

        public bool Pics_ND {
            get => _pics_ND;
            set => SetField(ref _pics_ND, value);
        }

        public bool CutData_R {
            get => _cutData_R;
            set => SetField(ref _cutData_R, value);
        }

        public bool CutData_W {
            get => _cutData_W;
            set => SetField(ref _cutData_W, value);
        }

        public bool CutData_ND {
            get => _cutData_ND;
            set => SetField(ref _cutData_ND, value);
        }

        public bool CAMs {
            get => _cams;
            set => SetField(ref _cams, value);
        }

        public bool Catalogs {
            get => _catalogs;
            set => SetField(ref _catalogs, value);
        }

        public bool Classes {
            get => _classes;
            set => SetField(ref _classes, value);
        }

        public bool DXFConfig {
            get => _dxfConfig;
            set => SetField(ref _dxfConfig, value);
        }

        public bool Groups {
            get => _groups;
            set => SetField(ref _groups, value);
        }

        public bool Machines {
            get => _machines;
            set => SetField(ref _machines, value);
        }

        public bool Masks {
            get => _masks;
            set => SetField(ref _masks, value);
        }

        public bool MatchCodes {
            get => _matchCodes;
            set => SetField(ref _matchCodes, value);
        }

        public bool Materials {
            get => _materials;
            set => SetField(ref _materials, value);
        }

        public bool RptDesigner {
            get => _rptDesigner;
            set => SetField(ref _rptDesigner, value);
        }

        public bool PCS_JobToolLists_R {
            get => _pcs_JobToolLists_R;
            set => SetField(ref _pcs_JobToolLists_R, value);
        }

        public bool PCS_Reset_R {
            get => _pcs_Reset_R;
            set => SetField(ref _pcs_Reset_R, value);
        }

        public bool PCS_JobMaster_R {
            get => _pcs_JobMaster_R;
            set => SetField(ref _pcs_JobMaster_R, value);
        }

        public bool PCS_Duplos_R {
            get => _pcs_Duplos_R;
            set => SetField(ref _pcs_Duplos_R, value);
        }

        public bool PCS_Locations_R {
            get => _pcs_Locations_R;
            set => SetField(ref _pcs_Locations_R, value);
        }

        public bool PCS_JobToolLists_W {
            get => _pcs_JobToolLists_W;
            set => SetField(ref _pcs_JobToolLists_W, value);
        }

        public bool PCS_Reset_W {
            get => _pcs_Reset_W;
            set => SetField(ref _pcs_Reset_W, value);
        }

        public bool PCS_JobMaster_W {
            get => _pcs_JobMaster_W;
            set => SetField(ref _pcs_JobMaster_W, value);
        }

        public bool PCS_Duplos_W {
            get => _pcs_Duplos_W;
            set => SetField(ref _pcs_Duplos_W, value);
        }

        public bool PCS_Locations_W {
            get => _pcs_Locations_W;
            set => SetField(ref _pcs_Locations_W, value);
        }

        public bool PCS_UnrestrictedNetListEdit {
            get => _pcs_UnrestrictedNetListEdit;
            set => SetField(ref _pcs_UnrestrictedNetListEdit, value);
        }

        /// <summary>
        /// The JC write flags run from 40 down to 00, then 80 down to 50, and the read flags follow
        /// the same pattern; ResetRights uses this same order.
        /// </summary>
        public bool PCS_JC40_W {
            get => _pcs_JC40_W;
            set => SetField(ref _pcs_JC40_W, value);
        }

        public bool PCS_JC30_W {
            get => _pcs_JC30_W;
            set => SetField(ref _pcs_JC30_W, value);
        }

        public bool PCS_JC20_W {
            get => _pcs_JC20_W;
            set => SetField(ref _pcs_JC20_W, value);
        }

        public bool PCS_JC10_W {
            get => _pcs_JC10_W;
            set => SetField(ref _pcs_JC10_W, value);
        }

        public bool PCS_JC00_W {
            get => _pcs_JC00_W;
            set => SetField(ref _pcs_JC00_W, value);
        }

        public bool PCS_JC40_R {
            get => _pcs_JC40_R;
            set => SetField(ref _pcs_JC40_R, value);
        }

        public bool PCS_JC30_R {
            get => _pcs_JC30_R;
            set => SetField(ref _pcs_JC30_R, value);
        }

        public bool PCS_JC20_R {
            get => _pcs_JC20_R;
            set => SetField(ref _pcs_JC20_R, value);
        }

        public bool PCS_JC10_R {
            get => _pcs_JC10_R;
            set => SetField(ref _pcs_JC10_R, value);
        }

        /// <summary>
        /// Reads and writes _psc_JC00_R, the one PCS field whose prefix is spelled psc.
        /// </summary>
        public bool PCS_JC00_R {
            get => _psc_JC00_R;
            set => SetField(ref _psc_JC00_R, value);
        }

        public bool PCS_JC80_W {
            get => _pcs_JC80_W;
            set => SetField(ref _pcs_JC80_W, value);
        }

        public bool PCS_JC70_W {
            get => _pcs_JC70_W;
            set => SetField(ref _pcs_JC70_W, value);
        }

        public bool PCS_JC60_W {
            get => _pcs_JC60_W;
            set => SetField(ref _pcs_JC60_W, value);
        }

        public bool PCS_JC50_W {
            get => _pcs_JC50_W;
            set => SetField(ref _pcs_JC50_W, value);
        }

        public bool PCS_JC80_R {
            get => _pcs_JC80_R;
            set => SetField(ref _pcs_JC80_R, value);
        }

        public bool PCS_JC70_R {
            get => _pcs_JC70_R;
            set => SetField(ref _pcs_JC70_R, value);
        }

        public bool PCS_JC60_R {
            get => _pcs_JC60_R;
            set => SetField(ref _pcs_JC60_R, value);
        }

        public bool PCS_JC50_R {
            get => _pcs_JC50_R;
            set => SetField(ref _pcs_JC50_R, value);
        }

        public bool NCFolder_R {
            get => _ncFolder_R;
            set => SetField(ref _ncFolder_R, value);
        }

        public bool NCFolder_W {
            get => _ncFolder_W;
            set => SetField(ref _ncFolder_W, value);
        }

        public bool NCFolder_ID {
            get => _ncFolder_ID;
            set => SetField(ref _ncFolder_ID, value);
        }

        public bool NCFolder_CST {
            get => _ncFolder_CST;
            set => SetField(ref _ncFolder_CST, value);
        }

        public bool NCFolder_N {
            get => _ncFolder_N;
            set => SetField(ref _ncFolder_N, value);
        }

        public bool NCFolder_D {
            get => _ncFolder_D;
            set => SetField(ref _ncFolder_D, value);
        }

        public bool NCFolder_S {
            get => _ncFolder_S;
            set => SetField(ref _ncFolder_S, value);
        }

        public bool NCOFiles_RE {
            get => _ncoFiles_RE;
            set => SetField(ref _ncoFiles_RE, value);
        }

        public bool NCOFiles_RF {
            get => _ncoFiles_RF;
            set => SetField(ref _ncoFiles_RF, value);
        }

        public bool NCOFiles_RG {
            get => _ncoFiles_RG;
            set => SetField(ref _ncoFiles_RG, value);
        }

        public bool NCOFiles_RA {
            get => _ncoFiles_RA;
            set => SetField(ref _ncoFiles_RA, value);
        }

        public bool Addresses {
            get => _addresses;
            set => SetField(ref _addresses, value);
        }

        public bool PriceList {
            get => _priceList;
            set => SetField(ref _priceList, value);
        }

        public bool LogisticsSetup {
            get => _logisticsSetup;
            set => SetField(ref _logisticsSetup, value);
        }

        public bool rc_cascade {
            get => _rc_cascade;
            set => SetField(ref _rc_cascade, value);
        }

        public bool rc_tracking {
            get => _rc_tracking;
            set => SetField(ref _rc_tracking, value);
        }

        public bool rc_settings {
            get => _rcSettings;
            set => SetField(ref _rcSettings, value);
        }

        public bool Presetting {
            get => _presetting;
            set => SetField(ref _presetting, value);
        }

        public bool MEM {
            get => _mem;
            set => SetField(ref _mem, value);
        }

        /// <summary>
        /// Separate from RolesModel.SelectedRole; each class keeps its own selection, and nothing
        /// here copies one to the other.
        /// </summary>
        public RoleItemModel SelectedRole {
            get => _selectedRole;
            set => SetField(ref _selectedRole, value);
        }

        /// <summary>
        /// Public backing field for IsAdministrationEnabled. Writing it directly skips SetField,
        /// while writes through the property go through it.
        /// </summary>
        public bool _isAdministrationEnabled;

        /// <summary>
        /// Not one of the 78 right flags. ResetRights leaves it as it is, so it keeps its value
        /// across resets, while a new instance starts with it false.
        /// </summary>
        public bool IsAdministrationEnabled {
            get => _isAdministrationEnabled;
            set => SetField(ref _isAdministrationEnabled, value);
        }

        /// <summary>
        /// Sets all 78 right flags to false through their properties rather than their fields, so
        /// SetField runs once per flag, the same as for any other write. The order here differs
        /// from the declaration order, and no setter in this class reads another flag, so the order
        /// has no effect. Roles, SelectedRole and IsAdministrationEnabled are left unchanged, so
        /// calling this before loading another role's flags keeps the current selection.
        /// </summary>
        public void ResetRights() {
            // Example: if only Administration and Parts_R were true, those two lines are the only
            // ones that change a value; the other 76 write false over false.
            Administration = false;
            ChangePWD = false;
            CAMs = false;
            Catalogs = false;
            Classes = false;
            DXFConfig = false;
            Groups = false;
            Machines = false;
            Masks = false;
            MatchCodes = false;
            Materials = false;
            RptDesigner = false;
            PCS_JobToolLists_R = false;
            PCS_Reset_R = false;
            PCS_JobMaster_R = false;
            PCS_Duplos_R = false;
            PCS_Locations_R = false;
            PCS_JobToolLists_W = false;
            PCS_Reset_W = false;
            PCS_JobMaster_W = false;
            PCS_Duplos_W = false;
            PCS_Locations_W = false;
            PCS_UnrestrictedNetListEdit = false;
            PCS_JC40_W = false;
            PCS_JC30_W = false;
            PCS_JC20_W = false;
            PCS_JC10_W = false;
            PCS_JC00_W = false;
            PCS_JC40_R = false;
            PCS_JC30_R = false;
            PCS_JC20_R = false;
            PCS_JC10_R = false;
            PCS_JC00_R = false;
            PCS_JC80_W = false;
            PCS_JC70_W = false;
            PCS_JC60_W = false;
            PCS_JC50_W = false;
            PCS_JC80_R = false;
            PCS_JC70_R = false;
            PCS_JC60_R = false;
            PCS_JC50_R = false;
            NCFolder_R = false;
            NCFolder_W = false;
            NCFolder_ID = false;
            NCFolder_CST = false;
            NCFolder_N = false;
            NCFolder_D = false;
            NCFolder_S = false;
            NCOFiles_RE = false;
            NCOFiles_RF = false;
            NCOFiles_RG = false;
            NCOFiles_RA = false;
            Addresses = false;
            PriceList = false;
            LogisticsSetup = false;
            rc_cascade = false;
            rc_tracking = false;
            rc_settings = false;
            Presetting = false;
            MEM = false;
            // The licence flags and the Parts-to-CutData triples come last here, though they are
            // declared first. When adding a flag, check it against the field list rather than
            // relying on this order.
            QLanriNorLic = false;
            QCNCLic = false;
            Parts_R = false;
            Parts_W = false;
            Parts_ND = false;
            Tools_R = false;
            Tools_W = false;
            Tools_ND = false;
            ToolPartsCatalog = false;
            Lists_R = false;
            Lists_W = false;
            Lists_ND = false;
            Pics_R = false;
            Pics_W = false;
            Pics_ND = false;
            CutData_R = false;
            CutData_W = false;
            // Last of the 78 assignments; the number of lines here should match the number of bool
            // flag fields above.
            CutData_ND = false;
        }
    }
}
