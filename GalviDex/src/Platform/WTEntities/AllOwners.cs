/*
 * Keeps a data-bound list of OwnerBase items and gives each item it creates a language object from
 * WTLanguage.GetInstance("WTT", false).
 */
using GalviDex.Base;
using System.Data.Common;
using GalviDex.Base.Collections;


namespace GalviDex.Platform.WTEntities
{
    public class AllOwners : WTDataBoundList<OwnerBase>
    {
        public AllOwners(WTDataProvider wtdp)
            : base(wtdp)
        {
        }

        public override OwnerBase GetItemInstance()
        {
            OwnerBase o = base.GetItemInstance();
            o.wtl = WTLanguage.GetInstance("WTT", false);
            return o;
        }

        /// <summary>
        /// Removes all instances of standard GalviDex owner.
        /// </summary>
        public void RemoveGalviDex()
        {
            // Removes every item that OwnerBase.IsGalviDex matches, in one pass.
            this.RemoveAll(OwnerBase.IsGalviDex);
        }
    }
}
