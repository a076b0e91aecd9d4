/*
 * Extends Part with a keyword and a set of matching parameters: one M slot with a mode and a size,
 * an Adapter flag, an AddOn flag, and three C slots that each hold a mode and a min/max range.
 * Every value is a plain auto-property tagged with a DBField attribute that gives its column type
 * and, in some cases, a default.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class MatchingToolPart : Part
    {
        public MatchingToolPart() { }
        /// <summary>
        /// Forwards the data provider and number to Part. A call with no arguments binds to the
        /// parameterless constructor above, because C# prefers the overload that needs no optional
        /// parameters filled in.
        /// </summary>
        public MatchingToolPart(WTDataProvider wtdp = null, long nr = 0) : base(wtdp, nr) { }

        [DBFieldString(DefaultValue = null)]
        public string KeyWord { get; set; } = null;

        #region Matching Parameters

        [DBFieldBool]
        public bool Adapter { get; set; } = false;
        
        /// <summary>
        /// Nullable, so "no match value" is null rather than 0.
        /// </summary>
        [DBFieldInt(DefaultValue = null)]
        public int? MatchM1 { get; set; } = null;
        /// <summary>
        /// The attribute names a default of 1, but the property has no initializer, so a freshly
        /// constructed object holds 0.
        /// </summary>
        [DBFieldShort(DefaultValue = (short)1)]
        public short MatchMMode1 { get; set; }
        [DBFieldFloat]
        public float MatchSize1 { get; set; } = 0;

        [DBFieldBool]
        public bool AddOn { get; set; } = false;

        /// <summary>
        /// Slots 1 to 3 share one layout: a nullable value, a mode defaulting to 1 in the
        /// attribute, and a float min/max pair starting at 0.
        /// </summary>
        [DBFieldInt(DefaultValue = null)]
        public int? MatchC1 { get; set; } = null;
        [DBFieldShort(DefaultValue = (short)1)]
        public short MatchCMode1 { get; set; }
        [DBFieldFloat]
        public float MatchCMin1 { get; set; } = 0;
        [DBFieldFloat]
        public float MatchCMax1 { get; set; } = 0;

        [DBFieldInt(DefaultValue = null)]
        public int? MatchC2 { get; set; } = null;
        [DBFieldShort(DefaultValue = (short)1)]
        public short MatchCMode2 { get; set; }
        [DBFieldFloat]
        public float MatchCMin2 { get; set; } = 0;
        [DBFieldFloat]
        public float MatchCMax2 { get; set; } = 0;

        [DBFieldInt(DefaultValue = null)]
        public int? MatchC3 { get; set; } = null;
        [DBFieldShort(DefaultValue = (short)1)]
        public short MatchCMode3 { get; set; }
        [DBFieldFloat]
        public float MatchCMin3 { get; set; } = 0;
        [DBFieldFloat]
        public float MatchCMax3 { get; set; } = 0;


        #endregion
    }
}
