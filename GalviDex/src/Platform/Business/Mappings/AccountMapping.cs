/*
 * An AutoMapper profile that maps an Account entity to an AccountBalancePartItemModel, taking the
 * caption from Caption and the number from Nr.
 */
using AutoMapper;
using GalviDex.Models;
using WTEntities = GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Business.Mappings
{
    #region Mappings

    public class AccountMapping : Profile
    {
        protected override void Configure()
        {
            // AccountBalance is ignored, so a mapped model keeps its default balance until other
            // code sets it.
            Mapper.CreateMap<WTEntities.Account, AccountBalancePartItemModel>()
                  .ForMember(o => o.AccountBalance, y => { y.Ignore(); })
                  .ForMember(o => o.AccountCaption, y => { y.MapFrom(source => source.Caption); })
                  .ForMember(o => o.AccountNo, y => { y.MapFrom(source => source.Nr); });
        }
    }


    #endregion

}
