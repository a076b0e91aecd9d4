/*
 * Registers AutoMapper maps in both directions between the Action entity and ActionModel.
 * Configure calls two private helpers, and each one adds one direction to the static Mapper. Enum
 * members are carried as their integer values on the model side. The two directions are not
 * symmetric: caption and several entity fields are mapped one way only, so a round trip does not
 * bring every value back.
 */
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Business.Mappings
{
    using AutoMapper;

    using GalviDex.Models;

    /// <summary>
    ///     Mappt die Tabelle Aktionen von den Entitäten auf die Models und umgekehrt
    /// </summary>
    public class ActionMapping : Profile
    {
        #region Methods

        /// <summary>
        ///     Konfiguriert das Mapping der Tabelle
        /// </summary>
        protected override void Configure()
        {
            // Each helper registers a map for a different source/destination pair, so the two
            // calls do not depend on each other and their order does not matter.
            MappingOfEntitiesToModels();
            MappingOfModelsToEntities();
        }

        /// <summary>
        ///     Mappt Entitäten auf Models
        /// </summary>
        private static void MappingOfEntitiesToModels()
        {
            // The action type and state enums become plain ints on the model, so an enum member
            // whose underlying value is 3 arrives as 3. A null AddressNr becomes 0, and 7 stays 7,
            // which means the model cannot tell a missing address from address 0. Addresses,
            // CaptionColor and CaptionText are ignored, so they keep the model's own defaults.
            Mapper.CreateMap<WTEntities.Action, ActionModel>()
                .ForMember(o => o.Nr, y => y.MapFrom(source => source.Nr))
                .ForMember(o => o.CaptionColor, y => y.Ignore())
                .ForMember(o => o.CaptionText, y => y.Ignore())
                .ForMember(o => o.WTActionType, y => y.MapFrom(source => (int)source.ActionType))
                .ForMember(o => o.WTActionState, y => y.MapFrom(source => (int)source.ActionState))
                .ForMember(o => o.Addresses, y => y.Ignore())
                .ForMember(o => o.AddressNr, y => y.MapFrom(source => source.AddressNr ?? 0))
                .ForMember(o => o.DateEnd, y => y.MapFrom(source => source.DateEnd))
                .ForMember(o => o.DateStart, y => y.MapFrom(source => source.DateStart))
                .ForMember(o => o.Debit, y => y.MapFrom(source => source.Debit))
                .ForMember(o => o.Price, y => y.MapFrom(source => source.Price))
                .ForMember(o => o.Text, y => y.MapFrom(source => source.Text))
                .ForMember(o => o.MID, y => y.MapFrom(source => source.MID))
                .ForMember(o => o.TID, y => y.MapFrom(source => source.TID))
                .ForMember(o => o.UNr, y => y.MapFrom(source => source.UNr))
                .ForMember(o => o.UserName, y => y.MapFrom(source => source.UserName))
                .ForMember(o => o.Value, y => y.MapFrom(source => source.Value))
        ;
        }

        /// <summary>
        ///     Mappt Models auf Entitäten
        /// </summary>
        private static void MappingOfModelsToEntities()
        {
            // The ints are cast back to WTActionStates and WTActionTypes. A C# enum cast accepts
            // any int, including one that matches no named member. CaptionText from the model
            // fills the entity's Caption, which the reverse map never reads back. The ignored
            // members include account numbers, BLOB names, DBMeta, TableName and the change
            // marker. AutoMapper does not write ignored members, so they keep whatever value the
            // destination entity already holds.
            Mapper.CreateMap<ActionModel, WTEntities.Action>()
                .ForMember(o => o.AccountNrFrom, y => y.Ignore())
                .ForMember(o => o.AccountNrTo, y => y.Ignore())
                .ForMember(o => o.ActionState, y => y.MapFrom(source => (WTActionStates)source.WTActionState))
                .ForMember(o => o.ActionType, y => y.MapFrom(source => (WTActionTypes)source.WTActionType))
                .ForMember(o => o.ActionTypeNr, y => y.Ignore())
                .ForMember(o => o.AddressNr, y => y.MapFrom(source => source.AddressNr))
                .ForMember(o => o.BLOBDescriptionName1, y => y.Ignore())
                .ForMember(o => o.BLOBDescriptionName2, y => y.Ignore())
                .ForMember(o => o.Caption, y => y.MapFrom(source => source.CaptionText))
                .ForMember(o => o.Changed, y => y.Ignore())
                .ForMember(o => o.CommissionNr, y => y.Ignore())
                .ForMember(o => o.DateEnd, y => y.MapFrom(source => source.DateEnd))
                .ForMember(o => o.DateStart, y => y.MapFrom(source => source.DateStart))
                .ForMember(o => o.DBMeta, y => y.Ignore())
                .ForMember(o => o.Debit, y => y.MapFrom(source => source.Debit))
                .ForMember(o => o.EntityName, y => y.Ignore())
                .ForMember(o => o.KeyName, y => y.Ignore())
                .ForMember(o => o.MID, y => y.MapFrom(source => source.MID))
                .ForMember(o => o.Nr, y => y.MapFrom(source => source.Nr))
                .ForMember(o => o.NrAsInt, y => y.Ignore())
                .ForMember(o => o.PartID, y => y.Ignore())
                .ForMember(o => o.Price, y => y.MapFrom(source => source.Price))
                .ForMember(o => o.StateNr, y => y.Ignore())
                .ForMember(o => o.TableName, y => y.Ignore())
                .ForMember(o => o.Text, y => y.MapFrom(source => source.Text))
                .ForMember(o => o.TID, y => y.MapFrom(source => source.TID))
                .ForMember(o => o.UNr, y => y.MapFrom(source => source.UNr))
                .ForMember(o => o.UserName, y => y.MapFrom(source => source.UserName))
                .ForMember(o => o.Value, y => y.MapFrom(source => source.Value))
                .ForMember(o => o.WTDP, y => y.Ignore())
                ;
        }

        #endregion Methods
    }
}
