/*
 * Lists the CutData rows whose PartId equals the parent id, and creates new items as PartCutData
 * tied to that part.
 */
using System;
using System.Data.Common;
using GalviDex.Base;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// CutData relationed to PartID list
    /// </summary>
    public class PartCutDataList : CutDataList
    {
        public PartCutDataList(WTDataProvider wtdp = null, long partId = 0)
            : base(wtdp, partId)
        {
        }

        protected override string GetQuery()
        {
            return String.Format("SELECT CutData.* FROM CutData WHERE (PartId={0});", ParentId);
        }

        public override CutData GetItemInstance()
        {
            // The PartId setter turns 0 into null, so a parent id of 0 leaves a new item without a
            // part.
            return new PartCutData(WTDP, 0) { PartId = ParentId };
        }
    }
}
