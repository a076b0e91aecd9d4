using System.Data.Common;
using GalviDex.Base;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// CutData relationed to ToolIDs list
    /// </summary>
    public class ToolCutDataList : CutDataList
    {
        public ToolCutDataList(WTDataProvider wtdp = null, long toolNr = 0)
            : base(wtdp, toolNr)
        {
        }

        protected override string GetQuery()
        {
            return "SELECT CutData.* FROM CutData WHERE (ToolNr=" + ParentId + ");";
        }

        public override CutData GetItemInstance()
        {
            return new ToolCutData(WTDP, 0) { ToolNr = ParentId };
        }
    } //end of class
} //end of namespace
