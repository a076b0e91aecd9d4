/*
 * Extends Part with the complete column set of a part record: texts, order data, matching and
 * adjustment parameters, and validation fields. Every setter goes through SetField. Owner, mask
 * and mask sub-entry are loaded lazily and cached, and a cache is rebuilt on the next read after
 * the stored number changes. The mask also provides column labels through GetPropertyLabel, which
 * falls back to a cleaned-up property name.
 */
using System;
using System.Windows.Forms;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Implements IPropertyLabelProvider through GetPropertyLabel at the end of the class.
    /// </summary>
    public class Part_allData : Part, IPropertyLabelProvider
    {

        /// <summary>
        /// Each field follows one pattern: a backing field, a DBField attribute giving the column
        /// type and default, and a setter that routes through SetField.
        /// </summary>
        private string _KeyWord = null; [DBFieldString(DefaultValue = null)] public string KeyWord { get => _KeyWord; set => SetField(ref _KeyWord, value); }
        private string _DINNorm = null; [DBFieldString(DefaultValue = null)] public string DINNorm { get => _DINNorm; set => SetField(ref _DINNorm, value); }
        private string _Rem1 = null; [DBFieldString(DefaultValue = null)] public string Rem1 { get => _Rem1; set => SetField(ref _Rem1, value); }
        private string _Rem2 = null; [DBFieldString(DefaultValue = null)] public string Rem2 { get => _Rem2; set => SetField(ref _Rem2, value); }

        #region Order Fields

        /// <summary>
        /// The order fields all start at 0, false or null.
        /// </summary>
        private float _OPrice = 0; [DBFieldFloat] public float OPrice { get => _OPrice; set => SetField(ref _OPrice, value); }
        private string _OStock = null; [DBFieldString(DefaultValue = null)] public string OStock { get => _OStock; set => SetField(ref _OStock, value); }
        private bool _OStandard = false; [DBFieldBool] public bool OStandard { get => _OStandard; set => SetField(ref _OStandard, value); }
        private string _OUnit = null; [DBFieldString(DefaultValue = null)] public string OUnit { get => _OUnit; set => SetField(ref _OUnit, value); }
        private short _OQuant = 0; [DBFieldShort] public short OQuant { get => _OQuant; set => SetField(ref _OQuant, value); }
        private string _OText = null; [DBFieldString(DefaultValue = null)] public string OText { get => _OText; set => SetField(ref _OText, value); }
        private string _URem = null; [DBFieldString(DefaultValue = null)] public string URem { get => _URem; set => SetField(ref _URem, value); }
        private bool _UActiv = false; [DBFieldBool] public bool UActiv { get => _UActiv; set => SetField(ref _UActiv, value); }

        #endregion

        #region Matching Parameters

        /// <summary>
        /// The boolean flags in this group start as false.
        /// </summary>
        private bool _Standard = false; [DBFieldBool] public bool Standard { get => _Standard; set => SetField(ref _Standard, value); }
        private bool _AddOn = false; [DBFieldBool] public bool AddOn { get => _AddOn; set => SetField(ref _AddOn, value); }
        private bool _NameGiving = false; [DBFieldBool] public bool NameGiving { get => _NameGiving; set => SetField(ref _NameGiving, value); }
        private bool _Adapter = false; [DBFieldBool] public bool Adapter { get => _Adapter; set => SetField(ref _Adapter, value); }
        private bool _Clutch = false; [DBFieldBool] public bool Clutch { get => _Clutch; set => SetField(ref _Clutch, value); }

        private bool _MultiC = false; [DBFieldBool] public bool MultiC { get => _MultiC; set => SetField(ref _MultiC, value); }

        /// <summary>
        /// Slots 1 to 3 share one layout: a nullable value, a mode whose attribute default is 1
        /// while the backing field starts at 0, and a float min/max pair.
        /// </summary>
        private int? _MatchC1 = null; [DBFieldInt(DefaultValue = null)] public int? MatchC1 { get => _MatchC1; set => SetField(ref _MatchC1, value); }
        private short _MatchCMode1 = 0; [DBFieldShort(DefaultValue = (short)1)] public short MatchCMode1 { get => _MatchCMode1; set => SetField(ref _MatchCMode1, value); }
        private float _MatchCMin1 = 0; [DBFieldFloat] public float MatchCMin1 { get => _MatchCMin1; set => SetField(ref _MatchCMin1, value); }
        private float _MatchCMax1 = 0; [DBFieldFloat] public float MatchCMax1 { get => _MatchCMax1; set => SetField(ref _MatchCMax1, value); }

        private int? _MatchC2 = null; [DBFieldInt(DefaultValue = null)] public int? MatchC2 { get => _MatchC2; set => SetField(ref _MatchC2, value); }
        private short _MatchCMode2 = 0; [DBFieldShort(DefaultValue = (short)1)] public short MatchCMode2 { get => _MatchCMode2; set => SetField(ref _MatchCMode2, value); }
        private float _MatchCMin2 = 0; [DBFieldFloat] public float MatchCMin2 { get => _MatchCMin2; set => SetField(ref _MatchCMin2, value); }
        private float _MatchCMax2 = 0; [DBFieldFloat] public float MatchCMax2 { get => _MatchCMax2; set => SetField(ref _MatchCMax2, value); }

        private int? _MatchC3 = null; [DBFieldInt(DefaultValue = null)] public int? MatchC3 { get => _MatchC3; set => SetField(ref _MatchC3, value); }
        private short _MatchCMode3 = 0; [DBFieldShort(DefaultValue = (short)1)] public short MatchCMode3 { get => _MatchCMode3; set => SetField(ref _MatchCMode3, value); }
        private float _MatchCMin3 = 0; [DBFieldFloat] public float MatchCMin3 { get => _MatchCMin3; set => SetField(ref _MatchCMin3, value); }
        private float _MatchCMax3 = 0; [DBFieldFloat] public float MatchCMax3 { get => _MatchCMax3; set => SetField(ref _MatchCMax3, value); }

        /// <summary>
        /// Like the mode fields, the attribute names 1 as its default, but the backing field starts
        /// at 0.
        /// </summary>
        private short _Following = 0; [DBFieldShort(DefaultValue = (short)1)] public short Following { get => _Following; set => SetField(ref _Following, value); }

        /// <summary>
        /// A single M slot: a nullable value, a mode and a float size.
        /// </summary>
        private int? _MatchM1 = null; [DBFieldInt(DefaultValue = null)] public int? MatchM1 { get => _MatchM1; set => SetField(ref _MatchM1, value); }
        private short _MatchMMode1 = 0; [DBFieldShort(DefaultValue = (short)1)] public short MatchMMode1 { get => _MatchMMode1; set => SetField(ref _MatchMMode1, value); }
        private float _MatchSize1 = 0; [DBFieldFloat] public float MatchSize1 { get => _MatchSize1; set => SetField(ref _MatchSize1, value); }

        private string _ISONorm = null; [DBFieldString(DefaultValue = null)] public string ISONorm { get => _ISONorm; set => SetField(ref _ISONorm, value); }
        /// <summary>
        /// The setter of How does not check this length; a longer string is stored unchanged.
        /// </summary>
        public const int How_LENGTH = 50;
        private string _How = null; [DBFieldString(DefaultValue = null)] public string How { get => _How; set => SetField(ref _How, value); }

        private bool _AdjDM = false; [DBFieldBool] public bool AdjDM { get => _AdjDM; set => SetField(ref _AdjDM, value); }

        /// <summary>
        /// The DM group holds a change flag, a min/max range, a length and an influence value on Z,
        /// all starting at 0.
        /// </summary>
        private bool _DMChange = false; [DBFieldBool] public bool DMChange { get => _DMChange; set => SetField(ref _DMChange, value); }
        private float _DMMin = 0; [DBFieldFloat] public float DMMin { get => _DMMin; set => SetField(ref _DMMin, value); }
        private float _DMMax = 0; [DBFieldFloat] public float DMMax { get => _DMMax; set => SetField(ref _DMMax, value); }
        private float _Length = 0; [DBFieldFloat] public float Length { get => _Length; set => SetField(ref _Length, value); }
        private float _ZInfluence = 0; [DBFieldFloat] public float ZInfluence { get => _ZInfluence; set => SetField(ref _ZInfluence, value); }

        private bool _AdjZ = false; [DBFieldBool] public bool AdjZ { get => _AdjZ; set => SetField(ref _AdjZ, value); }
        private float _ZMax = 0; [DBFieldFloat] public float ZMax { get => _ZMax; set => SetField(ref _ZMax, value); }
        private float _XInfluence = 0; [DBFieldFloat] public float XInfluence { get => _XInfluence; set => SetField(ref _XInfluence, value); }

        /// <summary>
        /// The arc values are floats, except ArcInfluence, which is a short.
        /// </summary>
        private bool _AdjArc = false; [DBFieldBool] public bool AdjArc { get => _AdjArc; set => SetField(ref _AdjArc, value); }
        private float _CMainArc = 0; [DBFieldFloat] public float CMainArc { get => _CMainArc; set => SetField(ref _CMainArc, value); }
        private float _CFreeArc = 0; [DBFieldFloat] public float CFreeArc { get => _CFreeArc; set => SetField(ref _CFreeArc, value); }
        private float _CArc = 0; [DBFieldFloat] public float CArc { get => _CArc; set => SetField(ref _CArc, value); }
        private short _ArcInfluence = 0; [DBFieldShort] public short ArcInfluence { get => _ArcInfluence; set => SetField(ref _ArcInfluence, value); }

        private float _DMConflict = 0; [DBFieldFloat] public float DMConflict { get => _DMConflict; set => SetField(ref _DMConflict, value); }
        private float _ZConflict = 0; [DBFieldFloat] public float ZConflict { get => _ZConflict; set => SetField(ref _ZConflict, value); }

        private float _DMNose = 0; [DBFieldFloat] public float DMNose { get => _DMNose; set => SetField(ref _DMNose, value); }
        private float _ZNose = 0; [DBFieldFloat] public float ZNose { get => _ZNose; set => SetField(ref _ZNose, value); }
        private float _Weight = 0; [DBFieldFloat] public float Weight { get => _Weight; set => SetField(ref _Weight, value); }
        /// <summary>
        /// Sense is another short whose attribute default (1) differs from its initial backing
        /// value (0).
        /// </summary>
        private short _Sense = 0; [DBFieldShort(DefaultValue = (short)1)] public short Sense { get => _Sense; set => SetField(ref _Sense, value); }
        #endregion
        #region Cutter_CoolentAndCenterCut Parameters
        /// <summary>
        /// Two flags, both false until set.
        /// </summary>
        private bool _Coolent = false; [DBFieldBool] public bool Coolent { get => _Coolent; set => SetField(ref _Coolent, value); }
        private bool _CenterCut = false; [DBFieldBool] public bool CenterCut { get => _CenterCut; set => SetField(ref _CenterCut, value); }
        #endregion

        #region Validate Parameters
        /// <summary>
        /// The U fields 1 to 9 are strings. Among the O fields, 1 to 5 are floats and 6 to 9 are
        /// strings.
        /// </summary>
        private string _U1 = null; [DBFieldString(DefaultValue = null)] public string U1 { get => _U1; set => SetField(ref _U1, value); }
        private string _U2 = null; [DBFieldString(DefaultValue = null)] public string U2 { get => _U2; set => SetField(ref _U2, value); }
        private string _U3 = null; [DBFieldString(DefaultValue = null)] public string U3 { get => _U3; set => SetField(ref _U3, value); }
        private string _U4 = null; [DBFieldString(DefaultValue = null)] public string U4 { get => _U4; set => SetField(ref _U4, value); }
        private string _U5 = null; [DBFieldString(DefaultValue = null)] public string U5 { get => _U5; set => SetField(ref _U5, value); }
        private string _U6 = null; [DBFieldString(DefaultValue = null)] public string U6 { get => _U6; set => SetField(ref _U6, value); }
        private string _U7 = null; [DBFieldString(DefaultValue = null)] public string U7 { get => _U7; set => SetField(ref _U7, value); }
        private string _U8 = null; [DBFieldString(DefaultValue = null)] public string U8 { get => _U8; set => SetField(ref _U8, value); }
        private string _U9 = null; [DBFieldString(DefaultValue = null)] public string U9 { get => _U9; set => SetField(ref _U9, value); }

        private float _O1 = 0; [DBFieldFloat] public float O1 { get => _O1; set => SetField(ref _O1, value); }
        private float _O2 = 0; [DBFieldFloat] public float O2 { get => _O2; set => SetField(ref _O2, value); }
        private float _O3 = 0; [DBFieldFloat] public float O3 { get => _O3; set => SetField(ref _O3, value); }
        private float _O4 = 0; [DBFieldFloat] public float O4 { get => _O4; set => SetField(ref _O4, value); }
        private float _O5 = 0; [DBFieldFloat] public float O5 { get => _O5; set => SetField(ref _O5, value); }
        private string _O6 = null; [DBFieldString(DefaultValue = null)] public string O6 { get => _O6; set => SetField(ref _O6, value); }
        private string _O7 = null; [DBFieldString(DefaultValue = null)] public string O7 { get => _O7; set => SetField(ref _O7, value); }
        private string _O8 = null; [DBFieldString(DefaultValue = null)] public string O8 { get => _O8; set => SetField(ref _O8, value); }
        private string _O9 = null; [DBFieldString(DefaultValue = null)] public string O9 { get => _O9; set => SetField(ref _O9, value); }

        /// <summary>
        /// Nullable, so an unset date stays null instead of DateTime.MinValue.
        /// </summary>
        private DateTime? _GDate = null; [DBFieldDateTime(DefaultValue = null)] public DateTime? GDate { get => _GDate; set => SetField(ref _GDate, value); }
        private string _GSign = null; [DBFieldString(DefaultValue = null)] public string GSign { get => _GSign; set => SetField(ref _GSign, value); }
        #endregion

        /// <summary>
        /// This is the only constructor, but both parameters are optional, so new Part_allData()
        /// still compiles and passes null and 0 to Part.
        /// </summary>
        public Part_allData(WTDataProvider wtdp = null, long activeNr = 0) : base(wtdp, activeNr) { }

        /// <summary>
        /// Cache for FOwner, holding the owner last loaded for OwnerNr.
        /// </summary>
        private Owner fOwner = null;
        public Owner FOwner
        {
            get
            {
                // Rebuilds on first use or when the cached owner's Nr no longer equals OwnerNr.
                // For example, if OwnerNr changes from 5 to 7, the next read creates and fills
                // owner 7.
                if ((fOwner == null) || (fOwner.Nr != OwnerNr))
                {
                    fOwner = new Owner(WTDP, (int)OwnerNr);
                    fOwner.FillData(false);
                }
                return fOwner;
            }
        }

        /// <summary>
        /// Each read goes through FOwner, so it can trigger a load whenever OwnerNr has changed.
        /// </summary>
        public string OName => FOwner.DName;
        public string OCurrency => FOwner.Currency;

        /// <summary>
        /// Cache for FMask, rebuilt the same way whenever MaskNr changes.
        /// </summary>
        private Mask fMask = null;
        public Mask FMask
        {
            get
            {
                if ((fMask == null) || (fMask.Nr != MaskNr))
                {
                    fMask = new Mask(WTDP, (int)MaskNr);
                    fMask.FillData(false);
                }
                return fMask;
            }
        }

        /// <summary>
        /// Joins the mask's Code and Text with ", ". This also reloads the mask if MaskNr has
        /// changed.
        /// </summary>
        public string MaskText => FMask.Code + ", " + FMask.Text;

        private MasksSub fMasksSub = null;
        public MasksSub FMasksSub
        {
            get
            {
                // default(int?) is null, so the ?? leaves MasksSubNr unchanged, and the test is
                // simply whether the cached Nr still equals MasksSubNr.
                if (fMasksSub == null || fMasksSub.Nr != (MasksSubNr ?? default(int?)))
                {
                    // With no sub-entry number the getter returns null before creating anything,
                    // even if an older entry is still cached.
                    if (MasksSubNr == null) return null;

                    fMasksSub = new MasksSub(WTDP, (int)MasksSubNr);
                    fMasksSub.FillData(false);
                }
                return fMasksSub;
            }
        }
        
        public string MasksSubCode
        {
            get
            {
                if (MasksSubNr != null)
                {
                    // Builds the mask number as two digits, a hyphen, and the sub-entry's code.
                    // For example, mask Nr 7 with sub code "A" gives "07-A".
                    return FMask.Nr.ToString("00") + "-" + FMasksSub.MasksSubCode;
                }
                else
                {
                    // Parts without a sub-entry get an empty code, not null.
                    return "";
                }
            }
        }

        public override string GetPropertyValueForEvaluation(string propertyName)
        {
            // Passes the name to the base lookup after TrimStart with the "Parts." prefix and
            // current-culture comparison, so a table-qualified name and a plain one go to the same
            // base method.
            return base.GetPropertyValueForEvaluation(propertyName.TrimStart("Parts.", StringComparison.CurrentCulture));
        }

        public string GetPropertyLabel(string propertyName)
        {
            // Versuchen, vom FMask eine Spaltendefinition für diese Property zu bekommen
            string propLabel;
            try
            {
                // Looks up a member of the mask whose name equals the property name and uses its
                // value as the label text. A null member value gives a null label.
                propLabel = FMask?.GetFieldOrPropertyValueByName(propertyName)?.ToString();
            }
            catch (WTItemNotFoundException)
            {
                // Only a missing item is treated as "no label"; any other exception propagates to
                // the caller.
                propLabel = null;
            }

            // The mask's label is used only if it is non-empty and is not just "-" after trimming.
            // For example, " - " falls through to the fallback below.
            if (!String.IsNullOrEmpty(propLabel) && !propLabel.Trim().IsOneOf(new string[] { "-" }))
                return propLabel;

            // For example, "LengthCmt" becomes "Length". Replace removes the substring wherever it
            // occurs in the name.
            return propertyName.Replace("Cmt", ""); // Fallback: Feldname ohne den "Cmt" am Ende
        }
    }
}
