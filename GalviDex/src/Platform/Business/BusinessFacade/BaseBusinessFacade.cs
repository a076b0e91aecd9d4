/*
 * Gives every facade subclass static access to the default data provider instance.
 */
using GalviDex.Base;

namespace GalviDex.Platform.Business.BusinessFacade
{
    public class BaseBusinessFacade
    {
        protected static WTDataProvider WTDP => WTDataProvider.GetDefaultInstance();
    }
}
