/*
 * Maps validation rules, each a rule text VRule and a message VMessage, scoped by an optional mask
 * or submask. Scope is derived from which of the two numbers are set. When DBInsert or DBUpdate
 * reports changed rows, the static PartRulesChanged event fires so listeners can react.
 */
using System;
using GalviDex.Base;

// ReSharper disable InconsistentNaming

namespace GalviDex.Platform.WTEntities
{
    // ReSharper disable once RedundantExtendsListEntry
    [DBTable("PartsValidation", "Nr")]
    public class PartsValidation : WTEntity
    {
        private MasksSub   _masksSub;

        /// <summary>
        /// Created with no data provider and key 0.
        /// </summary>
        public PartsValidation() : base(null, 0) { }

        /// <summary>
        /// [WTDBFieldShort2]
        /// </summary>
        [DBFieldShort(DefaultValue = null)]
        public short? MasksSubNr
        {
            get; set;
        }

        /// <summary>
        /// [WTDBFieldShort2]
        /// </summary>
        [DBFieldShort(DefaultValue = null)]
        public short? MaskNr
        {
            get; set;
        }

        /// <summary>
        /// Always up-to-date - on request
        /// </summary>
        protected MasksSub FMasksSub {
            get
            {
                // Reuses the record while its number matches MasksSubNr and loads a new one
                // through FillData when it differs.
                if (_masksSub?.Nr == MasksSubNr) return _masksSub;
                if (MasksSubNr != null)
                {
                    _masksSub = new MasksSub(WTDP, MasksSubNr.Value);
                    _masksSub.FillData();
                }
                else _masksSub = null;
                return _masksSub;
            }
        }

        private bool IsMasksSubSpecific { get { return MasksSubNr.HasValue; } }
        /// <summary>
        /// A mask counts only if no submask is set.
        /// </summary>
        private bool IsMaskSpecific     { get { return !IsMasksSubSpecific && MaskNr.HasValue; } }
        public PartsValidationScope Scope { get
        {
            // A submask gives Direct, a mask alone gives Loose, neither gives Generic: MaskNr 12
            // alone is Loose, MaskNr 12 with MasksSubNr 5 is Direct.
            if (IsMasksSubSpecific) return PartsValidationScope.Direct;
            return IsMaskSpecific ? PartsValidationScope.Loose : PartsValidationScope.Generic;
        }}

        /// <summary>
        /// [WTDBFieldString]
        /// </summary>
        [DBFieldString]
        public string VRule { get; set; }

        /// <summary>
        /// [WTDBFieldString]
        /// </summary>
        [DBFieldString]
        public string VMessage { get; set; }

        [DBFieldBool]
        public bool   InheritValues { get; set; }

        /// <summary>
        /// Static, so saves on any instance raise the same event, and subscribers stay referenced
        /// until they unsubscribe.
        /// </summary>
        public static event EventHandler PartRulesChanged;
        /// <summary>
        /// The event's sender is always this instance; the sender argument is not used.
        /// </summary>
        private void OnRulesChanged(object sender, EventArgs e) { PartRulesChanged?.Invoke(this, e); }
        #region API & Overrides...

        public override int DBUpdate()
        {
            var result = base.DBUpdate();
            // Fires only when the update reports at least one row.
            if (result > 0) OnRulesChanged(this, null);
            return result;
        }
        public override int DBInsert()
        {
           var result = base.DBInsert();
            // Fires only when the insert reports at least one row.
            if (result > 0) OnRulesChanged(this, null);
            return result;
        }
        public override string ToString()
        {
            return   $"{base.ToString()}, MaskNr={MaskNr}, MasksSubNr={MasksSubNr}, <{VRule}>";
        }

        #endregion // API & Overrides...
    }

    public class PartValidationList : WTDataBoundList<PartsValidation>
    {
        /// <summary>
        /// Binds the list to the given data provider.
        /// </summary>
        public PartValidationList(WTDataProvider wtdp) : base(wtdp) { }
    }
}
