using System;
using GalviDex.Models;
using GalviDex.Shared.Enums;

namespace GalviDex.Business.Interfaces
{
  public interface ILogisticsSetupService
  {
    LogisticsSetupModel GetModel();
    void ResetModel(LogisticsSetupModel model);
    void UpdateModel(LogisticsSetupModel model);

    /// <summary>
    /// Starts the analyze part of the logistics setup
    /// </summary>
    int Analyze();

    /// <summary>
    /// Starts the fix part of the logistics setup
    /// </summary>
    int Fix();

    /// <summary>
    /// Cancel the current setup action
    /// </summary>
    void Cancel();

    LogisticsSetupAnalysisState GetAnalysisState();

    int GetPartCount();
    int GetProcessedCount();
    int GetErrorCount();
    string GetResultMessage();

    void DeleteMovements();
    long GetCompressLogisticsProgressStepCount();
    long GetCompressLogisticsProgress();
    long GetLogisticsRecordCount();

    void CompressLogistics(CompressLogisticsModel model);

    void ExportMovements(string exportFilePath, string reportFilePath, DateTime? from, DateTime to);

  }
}
