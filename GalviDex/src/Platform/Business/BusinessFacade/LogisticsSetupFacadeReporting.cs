/*
 * Exports stock movements for a date range: it fills the ID list table with the matching action
 * numbers and launches the reporting app against that list. It then stores the export path and the
 * start date in the user registry.
 */
using System;
using System.Data;
using System.IO;
using GalviDex.Base;
using GalviDex.Base.ErrorHandling;
using GalviDex.Models;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared.Extensions;
using GalviDex.WTControls.WTLogistics;

// ReSharper disable once CheckNamespace
namespace GalviDex.Platform.Business.BusinessFacade
{
    public partial class LogisticsSetupFacade
    {
        /// <inheritdoc />
        public void ExportMovements(string exportFilePath, string reportFilePath, DateTime? from, DateTime to)
        {
            // Keeps the caller's start date, which may be null, for the registry entry; the query
            // gets the clamped value instead.
            DateTime? _from = from;
            // A missing start date, or one before the fixed floor date, is raised to that floor.
            if (!from.HasValue || from.Value < new DateTime(1980, 1, 1))
            {
                from = new DateTime(1980, 1, 1);
            }

            var command = WTDP.GetCommand(LogisticsQueries.ActionsForPeriod);
            command.Parameters.Add(WTDP.GetDbParameterOfDateTime("@StartDate", from.Value.Date));
            command.Parameters.Add(WTDP.GetDbParameterOfDateTime("@EndDate", to.AddDays(1)));
            
            var didList = new WTDIDListEntry(WTDP, 0);
            // The ID list is cleared and refilled before the launch because the report reads it
            // through the /id:IDList argument.
            didList.DBDeleteAll();
            var dataSet = WTDP.OpenDataset(command);
            foreach (DataRow record in dataSet.DefaultTable.Rows)
            {
                var entry = new WTDIDListEntry(WTDP, record.Field<int>("Nr"));
                entry.DBInsert();
            }

            var path = Path.Combine(WTIO.WTApplicationRootDirectory, reportFilePath);
            var appParameterTyp = $@"/direct:""{path}"" /nodisplay:true /export:""{exportFilePath}""";

            var wtra = new WTReportingAppLauncher();
            wtra.LaunchWTApp(@" /id:IDList /location:root\6-Stock " + appParameterTyp, "Admin", WTLanguage.GetDefaultInstance().culture);
            
            WTDataExchange.SetRegistry(@"HKEY_CURRENT_USER\Software\LanriNor\LanriNor", "LogisticsExportFile", exportFilePath);
            // An empty string is stored when no start date was given.
            WTDataExchange.SetRegistry(@"HKEY_CURRENT_USER\Software\LanriNor\LanriNor", "LogisticsExportFrom", _from.HasValue ? _from.Value.ToShortDateString() : "");
        }
    }
}
