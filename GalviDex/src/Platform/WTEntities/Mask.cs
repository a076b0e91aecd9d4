/*
 * Mask is an entity for the Masks table: it adds a set of string comment columns on top of
 * MaskBase and fills them from a DataRow. A load through FillDataFromSource runs the base source
 * fill first and then ReplaceDataFromCatalog. That method calls the base catalog replace before it
 * reads each comment column by name. FillDataFromCatalog goes through the same path, so a catalog
 * row and a source row are read the same way. GetWTDataBoundInstance and SettingName serve the
 * IUpdatableFromCat and ITempSettingBound contracts, and two thin list classes wrap
 * WTDataBoundList for MaskBase and Mask items.
 */
using System.Data;
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// The class is bound to the Masks table, with the key named Nr. The second argument names ID
    /// as a separate column.
    /// </summary>
    [DBTable("Masks", "ID", KeyName = "Nr")]
    public class Mask : MaskBase, IUpdatableFromCat, ITempSettingBound
    {
        /// <summary>
        /// Each string property from here down is marked DBFieldString and is also read by its own
        /// name in ReplaceDataFromCatalog. A new comment column needs both a property and a
        /// matching read there, or it is never filled from a row.
        /// </summary>
        [DBFieldString]
        public string AdaptCmt { get; set; }
        [DBFieldString]
        public string AdapterCmt { get; set; }
        [DBFieldString]
        public string AddOnCmt { get; set; }
        [DBFieldString]
        public string AdjArcCmt { get; set; }
        [DBFieldString]
        public string AdjDMCmt { get; set; }
        [DBFieldString]
        public string AdjZCmt { get; set; }
        [DBFieldString]
        public string ArcInfluenceCmt { get; set; }
        [DBFieldString]
        public string CArcCmt { get; set; }
        [DBFieldString]
        public string CFreeArcCmt { get; set; }
        [DBFieldString]
        public string CLengthCmt { get; set; }
        [DBFieldString]
        public string ClutchCmt { get; set; }
        [DBFieldString]
        public string CMainArcCmt { get; set; }
        [DBFieldString]
        public string CoolentCmt { get; set; }
        [DBFieldString]
        public string CRadiusCmt { get; set; }
        [DBFieldString]
        public string CutterCmt { get; set; }
        [DBFieldString]
        public string CWidthCmt { get; set; }
        [DBFieldString]
        public string DesignCmt { get; set; }
        [DBFieldString]
        public string DMCCmt { get; set; }
        [DBFieldString]
        public string DMChangeCmt { get; set; }
        [DBFieldString]
        public string DMConflictCmt { get; set; }
        [DBFieldString]
        public string DMMaxCmt { get; set; }
        [DBFieldString]
        public string DMMinCmt { get; set; }
        [DBFieldString]
        public string DMNoseCmt { get; set; }
        [DBFieldString]
        public string KeyWordCmt { get; set; }
        [DBFieldString]
        public string LengthCmt { get; set; }
        [DBFieldString]
        public string MatchCCmt { get; set; }
        [DBFieldString]
        public string MIDCmt { get; set; }
        [DBFieldString]
        public string MultiCCmt { get; set; }
        [DBFieldString]
        public string NameGivingCmt { get; set; }
        [DBFieldString]
        public string NeckDiaCmt { get; set; }
        [DBFieldString]
        public string SenseCmt { get; set; }
        [DBFieldString]
        public string SortCmt { get; set; }
        [DBFieldString]
        public string SpinArcCmt { get; set; }
        [DBFieldString]
        public string SpinDirCmt { get; set; }
        [DBFieldString]
        public string StandardCmt { get; set; }
        [DBFieldString]
        public string TeethCmt { get; set; }
        [DBFieldString]
        public string U1Cmt { get; set; }
        [DBFieldString]
        public string U2Cmt { get; set; }
        [DBFieldString]
        public string U3Cmt { get; set; }
        [DBFieldString]
        public string U4Cmt { get; set; }
        [DBFieldString]
        public string U5Cmt { get; set; }
        [DBFieldString]
        public string U6Cmt { get; set; }
        [DBFieldString]
        public string U7Cmt { get; set; }
        [DBFieldString]
        public string U8Cmt { get; set; }
        [DBFieldString]
        public string U9Cmt { get; set; }
        [DBFieldString]
        public string UseLengthCmt { get; set; }
        [DBFieldString]
        public string XInfluenceCmt { get; set; }
        [DBFieldString]
        public string ZConflictCmt { get; set; }
        [DBFieldString]
        public string ZInfluenceCmt { get; set; }
        [DBFieldString]
        public string ZMaxCmt { get; set; }
        [DBFieldString]
        public string ZMinCmt { get; set; }
        [DBFieldString]
        public string ZNoseCmt { get; set; }

        /// <summary>
        /// Builds an instance through MaskBase's parameterless constructor, with no provider or
        /// number passed.
        /// </summary>
        public Mask() { }

        /// <summary>
        /// Both arguments go straight to MaskBase unchanged. With the defaults, the provider is
        /// null and the number is 0.
        /// </summary>
        public Mask(WTDataProvider _wtdp = null, int _activeNr = 0) : base(_wtdp, _activeNr) { }

        /// <summary>
        /// The order matters. The base source fields are set first, and then the catalog replace
        /// runs, which sets the base catalog fields and then the comment columns. A field written
        /// in both steps ends up with the catalog value.
        /// </summary>
        public override void FillDataFromSource(DataRow dr)
        {
            base.FillDataFromSource(dr);
            ReplaceDataFromCatalog(dr);
        }

        /// <summary>
        /// Works as a factory on an existing instance. A null wtdp falls back to this object's own
        /// WTDP, and keyvalue becomes the new Mask's active number. Example: with wtdp null and
        /// keyvalue 5, the result is a Mask on this object's provider with number 5.
        /// </summary>
        public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
        {
            return new Mask(wtdp ?? WTDP, keyvalue);
        }

        /// <summary>
        /// A catalog load is exactly a source load: base fill, then the catalog replace with all
        /// comment columns.
        /// </summary>
        public void FillDataFromCatalog(DataRow dr)
        {
            FillDataFromSource(dr);
        }

        /// <summary>
        /// base.ReplaceDataFromCatalog runs before the comment columns are read. Each column is
        /// then read by a name spelled exactly like its property and assigned as it comes back,
        /// with nothing skipped or compared. The two names must stay in step when a column is
        /// renamed.
        /// </summary>
        public override void ReplaceDataFromCatalog(DataRow dr)
        {
            base.ReplaceDataFromCatalog(dr);
            AdaptCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "AdaptCmt");
            AdapterCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "AdapterCmt");
            AddOnCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "AddOnCmt");
            AdjArcCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "AdjArcCmt");
            AdjDMCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "AdjDMCmt");
            AdjZCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "AdjZCmt");
            ArcInfluenceCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "ArcInfluenceCmt");
            CArcCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "CArcCmt");
            CFreeArcCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "CFreeArcCmt");
            CLengthCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "CLengthCmt");
            ClutchCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "ClutchCmt");
            CMainArcCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "CMainArcCmt");
            CoolentCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "CoolentCmt");
            CRadiusCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "CRadiusCmt");
            CutterCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "CutterCmt");
            CWidthCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "CWidthCmt");
            DesignCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "DesignCmt");
            DMCCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "DMCCmt");
            DMChangeCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "DMChangeCmt");
            DMConflictCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "DMConflictCmt");
            DMMaxCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "DMMaxCmt");
            DMMinCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "DMMinCmt");
            DMNoseCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "DMNoseCmt");
            KeyWordCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "KeyWordCmt");
            LengthCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "LengthCmt");
            MatchCCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "MatchCCmt");
            MIDCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "MIDCmt");
            MultiCCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "MultiCCmt");
            NameGivingCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "NameGivingCmt");
            NeckDiaCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "NeckDiaCmt");
            SenseCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "SenseCmt");
            SortCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "SortCmt");
            SpinArcCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "SpinArcCmt");
            SpinDirCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "SpinDirCmt");
            StandardCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "StandardCmt");
            TeethCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "TeethCmt");
            U1Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U1Cmt");
            U2Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U2Cmt");
            U3Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U3Cmt");
            U4Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U4Cmt");
            U5Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U5Cmt");
            U6Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U6Cmt");
            U7Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U7Cmt");
            U8Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U8Cmt");
            U9Cmt = Base.WTDataProvider.GetFieldValue<string>(dr, "U9Cmt");
            UseLengthCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "UseLengthCmt");
            XInfluenceCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "XInfluenceCmt");
            ZConflictCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "ZConflictCmt");
            ZInfluenceCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "ZInfluenceCmt");
            ZMaxCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "ZMaxCmt");
            ZMinCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "ZMinCmt");
            ZNoseCmt = Base.WTDataProvider.GetFieldValue<string>(dr, "ZNoseCmt");
        }

        /// <summary>
        /// Returns the fixed key under which the active mask number is kept as a setting for the
        /// ITempSettingBound contract.
        /// </summary>
        public string SettingName()
        {
            return "ActiveMaskNr";
        }
    }

    /// <summary>
    /// This list holds MaskBase items, and its provider argument may be left out (null).
    /// </summary>
    public class MaskBaseList : WTDataBoundList<MaskBase>
    {
        public MaskBaseList(WTDataProvider wtdp = null) : base(wtdp)
        {
        }
    }

    /// <summary>
    /// This list holds full Mask items, including the comment columns, and its provider must be
    /// passed explicitly.
    /// </summary>
    public class MaskList : WTDataBoundList<Mask>
    {
        public MaskList(WTDataProvider wtdp) : base(wtdp)
        {

        }
    }
}
