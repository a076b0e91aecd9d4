/*
 * Business service that adds nothing to its base beyond a public parameterless constructor.
 */
namespace GalviDex.Platform.Business.BusinessService
{
    public class RoleService : BaseBusinessService
    {
        public RoleService()
        {
        }
    }
}
