/*
 * Empty base class from which the business services in this namespace derive; it has no state or
 * behaviour.
 */
namespace GalviDex.Platform.Business.BusinessService
{
    public class BaseBusinessService
    {
        public BaseBusinessService()
        {
        }
    }
}
