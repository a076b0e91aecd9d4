using System.Data.Common;
using GalviDex.Base;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Class used for storing data on defining machining of parts.
    /// </summary>
    public class PartCutData : CutData, ITempSettingBound
    {
        public PartCutData(WTDataProvider wtdp = null, long nr = 0) 
            : base(wtdp, nr)
        {
        }

        /// <summary>
        /// For generic purposes
        /// </summary>
        public PartCutData() : base()
        {
        }

        /// <summary>
        /// Store in the static class defined for this entity the active value of the NrAsInt property of this instance,
        /// to allow this instance to be the default instance used by new parts
        /// </summary>
        public override void StoreActiveCutDataNrPT()
        {
            ActiveEntity<PartCutData>.KeyValue = NrAsInt;
        }
        #region ITempSettingBound Members

        public string SettingName()
        {
            return "ActiveCutDataNrP";
        }

        #endregion

    }
}
