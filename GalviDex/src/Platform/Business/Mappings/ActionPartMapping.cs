namespace GalviDex.Platform.Business.Mappings
{
    using AutoMapper;

    using GalviDex.Models;
    using GalviDex.Platform.WTEntities;

    /// <summary>
    ///     Mappt die Tabelle Aktionsteile von den Entitäten auf die Models
    /// </summary>
    public class ActionPartMapping : Profile
    {
        #region Methods

        /// <summary>
        ///     Konfiguriert das Mapping der Tabelle
        /// </summary>
        protected override void Configure()
        {
            Mapper.CreateMap<ActionPart, AccountBalancePartModel>()
                .ForMember(o => o.FilterText, y => y.Ignore())
                .ForMember(o => o.TableItems, y => y.Ignore())
                .ForMember(o => o.UClass, y => y.MapFrom(source => source.UClass))
                .ForMember(o => o.UNr, y => y.MapFrom(source => source.UNr))
                .ForMember(o => o.ExMessages, y => y.Ignore())
                ;
        }

        #endregion Methods
    }
}
