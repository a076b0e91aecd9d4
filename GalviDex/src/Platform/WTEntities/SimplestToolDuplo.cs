/*
 * Minimal entity for a row of ToolDuplos that exposes the base Nr as an autonumbered long ID and
 * as an Int32 view; Convert.ToInt32 throws OverflowException when Nr exceeds the int range.
 */
using System;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("ToolDuplos", "ID")]
    public class SimplestToolDuplo : WTEntity
    {
        [DBFieldLong(Autonumber = true)]
        public long ID
        {
            get => Nr;
            set => Nr = value;
        }

        public Int32 IDAsInt
        {
            get => Convert.ToInt32(Nr);
            set => Nr = value;
        }

        public SimplestToolDuplo() : base(null, 0)
        {
        }

        public SimplestToolDuplo(WTDataProvider _wtdp = null, long duploId = 0) : base(_wtdp, duploId)
        {
        }        
        public override string ToString()
        {
            return $"{GetType().Name}: Id={ID}";
        }
    }
}
