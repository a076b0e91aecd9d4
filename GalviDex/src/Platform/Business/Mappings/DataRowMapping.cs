/*
 * Registers an AutoMapper profile that turns a data row into an account statement item. Each
 * member is read from the column of the same name, and database nulls are replaced by defaults.
 */
using System;
using System.Data;
using AutoMapper;
using GalviDex.Models;

namespace GalviDex.Platform.Business.Mappings
{
    /// <summary>
    /// Maps a row of LogisticsQueries.AccountStatement_Transactions (columns named as the model's members)
    /// on an account statement item.
    /// </summary>
    public class DataRowMapping : Profile
    {
        protected override void Configure()
        {
            // Amount is mapped as text, not as a number. Every mapped column must exist in the
            // row, since IsNull is asked for it by name.
            Mapper.CreateMap<DataRow, AccountStatementItemModel>()
                .ForMember(o => o.ActionsNo, y => y.MapFrom(row => ToInt(row, "ActionsNo")))
                .ForMember(o => o.Amount, y => y.MapFrom(row => ToText(row, "Amount")))
                .ForMember(o => o.ItemNo, y => y.MapFrom(row => ToText(row, "ItemNo")))
                .ForMember(o => o.Description, y => y.MapFrom(row => ToText(row, "Description")))
                .ForMember(o => o.From, y => y.MapFrom(row => ToText(row, "From")))
                .ForMember(o => o.To, y => y.MapFrom(row => ToText(row, "To")))
                .ForMember(o => o.Subject, y => y.MapFrom(row => ToText(row, "Subject")))
                .ForMember(o => o.Date, y => y.MapFrom(row => ToDate(row, "Date")));
        }

        /// <summary>
        /// A null cell gives 0 here, null for text and DateTime.MinValue for dates, so no member
        /// ever holds DBNull.
        /// </summary>
        private static int ToInt(DataRow row, string column) =>
            row.IsNull(column) ? 0 : Convert.ToInt32(row[column]);

        private static string ToText(DataRow row, string column) =>
            row.IsNull(column) ? null : Convert.ToString(row[column]);

        private static DateTime ToDate(DataRow row, string column) =>
            row.IsNull(column) ? DateTime.MinValue : Convert.ToDateTime(row[column]);
    }
}
