/*
 * Holds one OwnerPrices row (number, price date, currency, description) and fills it from catalog
 * data rows. FillDataFromCatalog sets Nr and then hands off to ReplaceDataFromCatalog, which
 * updates only the other three fields. This lets an existing entry be refreshed from a catalog
 * without changing its key.
 */
using System;
using System.Data;
using System.Data.Common;
using GalviDex.Base;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("OwnerPrices", KeyName = "Nr")]
    public class OwnersPricesDefinition : WTDataBound
    {
        [DBFieldInt]
        public int Nr { get; set; }
        [DBFieldDateTime]
        public DateTime PriceDate { get; set; }
        /// <summary>
        /// The column name is written in brackets so that the generated SQL treats it as a quoted
        /// identifier.
        /// </summary>
        [DBFieldString(DBFieldName = "[Currency]")]
        public string Currency { get; set; }
        [DBFieldString]
        public string Description { get; set; }

        public OwnersPricesDefinition(WTDataProvider _wtdp = null, int _activeNr = 0)
            : base(_wtdp)
        {
            Nr = _activeNr;
        }

        protected override DbCommand SelectCommand
        {
            get
            {
                // There is no WHERE clause on Nr, so this command returns every row of the mapped
                // table, not just the row for this instance.
                return WTDP.GetCommand(String.Format("SELECT * FROM {0};", TableName), null, null);
            }
        }

        public virtual void FillDataFromCatalog(DataRow dr)
        {
            Nr = WTDataProvider.GetFieldValue<int>(dr, "Nr");
            ReplaceDataFromCatalog(dr);
        }

        /// <summary>
        /// Replaces data in this instance with values from given datarow, but Nr is not modified.
        /// </summary>
        public virtual void ReplaceDataFromCatalog(DataRow dr)
        {
            PriceDate = WTDataProvider.GetFieldValue<DateTime>(dr, "PriceDate");
            Currency = WTDataProvider.GetFieldValue<string>(dr, "Currency");
            Description = WTDataProvider.GetFieldValue<string>(dr, "Description");
        }

        public override string ToString()
        {
            // The text from base.ToString() comes first, followed by the price fields.
            return String.Format("{0}, PriceDate={1}, Currency='{2}', Description='{3}'",
                                 base.ToString(),
                                 PriceDate,
                                 Currency,
                                 Description);
        }
    }
}
