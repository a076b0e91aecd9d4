/*
 * Bitmap host whose SetConfig override runs the same general-configuration action with a different
 * display-flags value. The inherited Value setter calls SetConfig virtually, so every value load
 * here uses this variant.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using WTCOMPLib;

namespace GalviDex.Base.UI.Controls
{
  public class AxGroupBitmapWTComp : AxBitmapWTComp
  {
    #region Methods
    public override void SetConfig()
    {
      if (IsDesignMode)
        return;

      WTCOMPLib.WTComp_Action action = null;

      try
      {
        action = new WTCOMPLib.WTComp_ActionClass();
        WTCOMPLib.WTComp comp = new WTCOMPLib.WTCompClass();

        action.type(WTCOMPLib.tagWTCompActionType.wtaGeneralConfig);
        // Only this value differs from the base SetConfig; the metafile setting and the exception
        // handling are the same.
        action.set("ActiveXDisplay_Flags", 6);
        action.set("BLOB_ForceConvertMetafile", false);

        axWTCompObject.run(action);
      }
      catch (Exception)
      {
      }
      finally
      {
        Marshal.ReleaseComObject(action);
      }
    }
    #endregion
  }
}
