/*
 * Contract for refreshing models and for adding or updating a sentinel server, with the outcome
 * given as None, OK or Abort.
 */
using GalviDex.Models;
using GalviDex.Shared.Enums;

namespace GalviDex.Business.Interfaces
{
  public interface ISentinelServerService
  {
    T Refresh<T>(T model) where T : BaseModel;
    ResultEnum AddUpdateServer(SentinelServerModel _model);

    SentinelServerModel GetSentinelServerModel(SentinelServerModel model);
  }
}
