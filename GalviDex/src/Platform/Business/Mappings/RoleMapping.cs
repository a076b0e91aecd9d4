/*
 * AutoMapper profile whose Configure registers a map from AppUserRole to RoleItemModel, copying
 * UserRole and UserRoleId through explicit member mappings in the static Mapper configuration.
 */
using AutoMapper;
using GalviDex.Models;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Business.Mappings
{
    public class RoleMapping : Profile
    {
        protected override void Configure()
        {
            Mapper.CreateMap<AppUserRole, RoleItemModel>()
                .ForMember(x => x.UserRole, y => y.MapFrom(source => source.UserRole))
                .ForMember(x => x.UserRoleId, y => y.MapFrom(source => source.UserRoleId))
                ;
        }

    }
}
