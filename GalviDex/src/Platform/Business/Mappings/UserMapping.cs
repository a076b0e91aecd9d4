/*
 * AutoMapper profile registering two maps from AppUser, one to UserToRoleItemModel and one to
 * UserItemModel, each copying NameWithSign, Name and AppUserId explicitly.
 */
using AutoMapper;
using GalviDex.Models;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Business.Mappings
{
    public class UserMapping : Profile
    {
        protected override void Configure()
        {
            // Mapper.CreateMap writes into AutoMapper's static configuration, so these maps exist
            // only after this profile's Configure has run.
            Mapper.CreateMap<AppUser, UserToRoleItemModel>()
                .ForMember(x => x.NameWithSign, y => y.MapFrom(source => source.NameWithSign))
                .ForMember(x => x.Name, y => y.MapFrom(source => source.Name))
                .ForMember(x => x.AppUserId, y => y.MapFrom(source => source.AppUserId))
                ;

            // Copies the same three members as the previous map; each target model is configured
            // separately, so a change to one map does not carry over.
            Mapper.CreateMap<AppUser, UserItemModel>()
                .ForMember(x => x.NameWithSign, y => y.MapFrom(source => source.NameWithSign))
                .ForMember(x => x.Name, y => y.MapFrom(source => source.Name))
                .ForMember(x => x.AppUserId, y => y.MapFrom(source => source.AppUserId))
                ;
        }
    }
}
