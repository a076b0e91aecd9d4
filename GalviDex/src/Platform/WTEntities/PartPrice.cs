/*
 * Maps the price and stock columns of a Parts row, keyed by an autonumbered ID, and can be filled
 * from a catalog DataRow. FillDataFromCatalog sets ID and Nr and then calls ReplaceDataFromCatalog
 * for OPrice and OStock. Replace alone refreshes those two values without touching the keys.
 * GetWTDataBoundInstance is a virtual factory, so subclasses return their own type.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("Parts", "ID", KeyName = "ID")]
    [ChildRelation("CustomData", "PartId", false, DeleteChild = true)]
    public class PartPrice : WTDataBoundWithNumNoAutoKey, IUpdatableFromCat
    {
        [DBFieldLong]
        public long Nr { get; set; }

        /// <summary>
        /// Autonumber = true marks ID as generated; PartPriceExt overrides this property without
        /// that flag.
        /// </summary>
        [DBFieldInt(Autonumber=true,Copyable=false)]
        public virtual int ID { get; set; }

        [DBFieldFloat]
        public float OPrice { get; set; }

        [DBFieldString]
        public string OStock { get; set; }

        public PartPrice(WTDataProvider wtdp = null, int id = 0) : 
            base(wtdp)
        {
            // An id of 0 is stored as is, giving an instance not yet tied to an existing row.
            ID = id;
        }

        public override string ToString()
        {
            return String.Format( "{0}, ID={1}, OPrice={2}, OStock='{3}'",
                                  base.ToString(), ID, OPrice, OStock);
        }

        public virtual WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
        {
            return new PartPrice(wtdp, keyvalue);
        }

        public virtual void FillDataFromCatalog(DataRow dr)
        {
            ID = WTDataProvider.GetFieldValue<int>(dr, "ID");
            Nr = WTDataProvider.GetFieldValue<long>(dr, "Nr");
            ReplaceDataFromCatalog(dr);
        }

        /// <summary>
        /// Reads only OPrice and OStock, leaving ID and Nr unchanged.
        /// </summary>
        public virtual void ReplaceDataFromCatalog(DataRow dr)
        {
            OPrice = WTDataProvider.GetFieldValue<float>(dr, "OPrice");
            OStock = WTDataProvider.GetFieldValue<string>(dr, "OStock");
        }
    }
}
