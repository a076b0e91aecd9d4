/*
 * Contract for generic BaseModel get and refresh and for applying an UpdateRCSettingsModel.
 */
using GalviDex.Models;

namespace GalviDex.Business.Interfaces
{
  public interface IRCSettingsService
  {
    T GetModel<T>(params object[] list) where T : BaseModel;
    T Refresh<T>(T model) where T : BaseModel;
    void UpdateRCSettings(UpdateRCSettingsModel model);
  }
}
