/*
 * Contract for getting and refreshing BaseModel-derived models and for finding and running an
 * expert item.
 */
using GalviDex.Models;

namespace GalviDex.Business.Interfaces
{
  public interface IExpertService
  {
    T GetModel<T>(params object[] list) where T : BaseModel;
    T Refresh<T>(T model) where T : BaseModel;
    bool FindFile(ExpertItemModel e);
    void Run(ExpertItemModel e);
  }
}
