/*
 * Contract for generic model get and refresh plus license control, add and paste, each taking and
 * returning a model.
 */
using GalviDex.Models;

namespace GalviDex.Business.Interfaces
{
  public interface ILicenseService
  {
    T GetModel<T>(params object[] list) where T : BaseModel;
    T Refresh<T>(T model) where T : BaseModel;
    LicenseControlModel LicenseControl(LicenseControlModel model);
    LicenseAddModel LicenseAdd(LicenseAddModel model);
    LicenseAddModel LicensePaste(LicenseAddModel model);
  }
}
