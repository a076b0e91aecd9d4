/*
 * Maps the same price fields onto the Owner table instead of OwnerPrices. It also acts as an
 * IUpdatableFromCat factory that builds a new instance for a given provider and key.
 */
using System.Data.Common;
using GalviDex.Base;
using GalviDex.Base.Collections;


namespace GalviDex.Platform.WTEntities
{
    [DBTable("Owner", KeyName = "Nr")]
    public class OwnersPricesDefinitionExt : OwnersPricesDefinition, IUpdatableFromCat
    {
        public OwnersPricesDefinitionExt(WTDataProvider _wtdp = null, int _activeNr = 0)
            : base(_wtdp, _activeNr)
        {
        }

        #region IUpdatableFromCat Members

        public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
        {
           return new OwnersPricesDefinitionExt(wtdp, keyvalue);
        }

        #endregion
    }
}
