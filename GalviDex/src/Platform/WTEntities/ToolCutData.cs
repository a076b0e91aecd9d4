using System.Data.Common;
using GalviDex.Base;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Class used for storing data on defining machining of tool.
    /// </summary>
    public class ToolCutData : CutData, ITempSettingBound
    {
        /// <summary>
        /// For generic purposes
        /// </summary>
        public ToolCutData()
            : base()
        {
        }

        public ToolCutData(WTDataProvider wtdp = null, long nr = 0)
            : base(wtdp, nr)
        {
        }

        /// <summary>
        /// Store in the static class defined for this entity the active value of the NrAsInt property of this instance,
        /// to allow this instance to be the default instance used by new parts
        /// </summary>
        public override void StoreActiveCutDataNrPT()
        {
            ActiveEntity<ToolCutData>.KeyValue = NrAsInt;
        }

        #region ITempSettingBound Members

        public string SettingName()
        {
            return "ActiveCutDataNrT";
        }

        #endregion

    }
}
