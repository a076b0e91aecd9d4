/*
 * Exposes logistics setup operations by forwarding analysis, fix, cancel and progress queries to
 * the injected analysis service, and runs a few database commands itself. The class is split over
 * partial files that add background compression, progress reporting and movement export, all using
 * the data provider from the base class. The analysis counters and the result message are read
 * live from the service, so they show whatever run it last performed or is still performing.
 */
using System.Reflection;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Platform.Business.BusinessService;
using GalviDex.Shared.Enums;

namespace GalviDex.Platform.Business.BusinessFacade
{
    public partial class LogisticsSetupFacade : BaseBusinessFacade, ILogisticsSetupService
    {
        private static readonly Logger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

        /// <summary>
        /// Holds all analysis state; each getter below reads it on every call and caches nothing.
        /// </summary>
        private readonly LogisticsSetupAnalysisService _logisticsSetupAnalysisService;

        public LogisticsSetupFacade(LogisticsSetupAnalysisService service)
        {
            _logisticsSetupAnalysisService = service;
        }

        /// <inheritdoc />
        public LogisticsSetupModel GetModel()
        {
            throw new System.NotImplementedException();
        }

        /// <inheritdoc />
        public void ResetModel(LogisticsSetupModel model)
        {
            throw new System.NotImplementedException();
        }

        /// <inheritdoc />
        public void UpdateModel(LogisticsSetupModel model)
        {
            throw new System.NotImplementedException();
        }

        /// <inheritdoc />
        public LogisticsSetupAnalysisState GetAnalysisState()
        {
            return _logisticsSetupAnalysisService.AnalysisState;
        }

        /// <inheritdoc />
        public int Analyze()
        {
            return _logisticsSetupAnalysisService.Analyze();
        }

        /// <inheritdoc />
        public int Fix()
        {
            return _logisticsSetupAnalysisService.Fix();
        }

        /// <inheritdoc />
        public void Cancel()
        {
            _logisticsSetupAnalysisService.Cancel();
        }

        /// <inheritdoc />
        public int GetErrorCount()
        {
            return _logisticsSetupAnalysisService.ErrorPartCount;
        }

        /// <inheritdoc />
        public int GetPartCount()
        {
            return _logisticsSetupAnalysisService.PartCount;
        }

        /// <inheritdoc />
        public int GetProcessedCount()
        {
            return _logisticsSetupAnalysisService.PartsProcessed;
        }

        /// <inheritdoc />
        public string GetResultMessage()
        {
            return _logisticsSetupAnalysisService.ResultMessage;
        }

        /// <inheritdoc />
        public void DeleteMovements()
        {
            // Clears all stock movements: stock and available quantities on every site part are
            // set to zero, then every action and commission row is deleted, each as its own
            // statement.
            WTDP.ExecuteNonQuery("UPDATE SiteParts SET Stock = 0, Available = 0");
            WTDP.ExecuteNonQuery("DELETE FROM Actions");
            WTDP.ExecuteNonQuery("DELETE FROM Commissions");
        }
    }
}
