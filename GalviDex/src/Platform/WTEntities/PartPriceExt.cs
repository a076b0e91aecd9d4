/*
 * Extends PartPrice over the same Parts table with MID, OwnerNr, GroupID, UNr and UClass. It
 * overrides ID with an attribute lacking Autonumber, so here ID is an ordinary copy-excluded int
 * column. The overridden factory returns PartPriceExt. The catalog fill runs the base fill first
 * and then reads three more columns.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("Parts", "ID", KeyName = "ID")]
    [ChildRelation("CustomData", "PartId", false, DeleteChild = true)]
    public class PartPriceExt : PartPrice
    {
        /// <summary>
        /// Because ID is virtual, PartPrice's constructor assignment of ID lands in this override.
        /// </summary>
        [DBFieldInt(Copyable=false)]
        public override int ID { get; set; }

        [DBFieldString]
        public string MID { get; set; }

        [DBFieldShort(DefaultValue = null)]
        public short OwnerNr { get; set; }

        [DBFieldInt(DefaultValue = null)]
        public int GroupID { get; set; }

        [DBFieldInt(DefaultValue = null)]
        public int? UNr { get; set; }

        [DBFieldInt(DefaultValue = null)]
        public int? UClass { get; set; }

        public PartPriceExt(WTDataProvider wtdp = null, int id = 0):
            base(wtdp, id) {}

        public override string ToString()
        {
            return String.Format("{0}, MID={1}, OwnerNr={2}, GroupID={3}, UNr={4}, UClass={5}",
                                  base.ToString(), MID, OwnerNr, GroupID, UNr, UClass);
        }

        public override WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
        {
            return new PartPriceExt(wtdp, keyvalue);
        }

        public override void FillDataFromCatalog(DataRow dr)
        {
            // The base call sets ID, Nr, OPrice and OStock. MID, OwnerNr and GroupID follow, while
            // UNr and UClass are not read from the row and keep their values.
            // ReplaceDataFromCatalog is not overridden, so it still refreshes only OPrice and
            // OStock.
            base.FillDataFromCatalog(dr);
            MID = WTDataProvider.GetFieldValue<string>(dr, "MID");
            OwnerNr = WTDataProvider.GetFieldValue<short>(dr, "OwnerNr"); 
            GroupID = WTDataProvider.GetFieldValue<int>(dr, "GroupID");
        }
    }
}
