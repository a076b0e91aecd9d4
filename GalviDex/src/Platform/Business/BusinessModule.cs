/*
 * Wires up the business layer when Ninject loads this module. Each service interface is bound to
 * its facade class. Six AutoMapper profiles are added to the static mapper configuration, so these
 * mappings exist once the module has loaded.
 */
using Ninject.Modules;
using GalviDex.Business.Interfaces;
using GalviDex.Platform.Business.BusinessFacade;
using GalviDex.Platform.Business.Mappings;

namespace GalviDex.Platform.Business
{
    public class BusinessModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IUserService>().To<UserFacade>().InSingletonScope();
            Bind<IRoleService>().To<RoleFacade>().InSingletonScope();
            Bind<IAccountService>().To<AccountFacade>().InSingletonScope();
            Bind<IExpertService>().To<ExpertFacade>().InSingletonScope();
            // Unlike the other bindings, this one has no singleton scope, so Ninject's default
            // transient scope creates a new LogisticsSetupFacade on every resolution.
            Bind<ILogisticsSetupService>().To<LogisticsSetupFacade>();
            Bind<ISentinelServerService>().To<SentinelServerFacade>().InSingletonScope();
            Bind<IRCSettingsService>().To<RCSettingsFacade>().InSingletonScope();
            Bind<ILicenseService>().To<LicenseFacade>().InSingletonScope();

            AutoMapper.Mapper.AddProfile<RoleMapping>();
            AutoMapper.Mapper.AddProfile<UserMapping>();
            AutoMapper.Mapper.AddProfile<AccountMapping>();
            AutoMapper.Mapper.AddProfile<ActionPartMapping>();
            AutoMapper.Mapper.AddProfile<DataRowMapping>();
            AutoMapper.Mapper.AddProfile<ActionMapping>();
        }
    }
}
