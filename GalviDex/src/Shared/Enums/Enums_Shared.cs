/*
 * Shared enums for logistics setup progress, password change issues and a None, OK or Abort
 * result.
 */
namespace GalviDex.Shared.Enums
{
  public enum LogisticsSetupAnalysisState
  {
    None,
    Analysis,
    AnalysisDone,
    Fixing,
    FixingDone
  }

  public enum PWDIssue
  {
    None,
    NewPwd,
    OldPwd
  }

  public enum ResultEnum
  {
    None,
    OK,
    Abort
  }
}
