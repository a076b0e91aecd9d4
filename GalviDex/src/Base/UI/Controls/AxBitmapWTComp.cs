/*
 * Hosts the WTComp ActiveX control for bitmap data and runs a general-configuration action before
 * every value load. SetConfig is virtual, so the Value setter uses whichever variant a subclass
 * supplies.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using WTCOMPLib;

namespace GalviDex.Base.UI.Controls
{
	public class AxBitmapWTComp : AxWTComp
	{
    #region Properties
    public override object Value
    {
      get
      {
        return base.Value;
      }
      set
      {
        if (IsDesignMode)
          return;

        // Configuration runs before the base setter loads the value and clears the dirty flag, so
        // every load sees these settings.
        SetConfig();
        base.Value = value;
      }
    }
    #endregion

    #region Methods
    public virtual void SetConfig()
    {
      if (IsDesignMode) return;

      WTCOMPLib.WTComp_Action action = null;

      // An exception from building or running the action is swallowed, and the action is still
      // released in finally.
      try
      {
        action = new WTCOMPLib.WTComp_ActionClass();
        WTCOMPLib.WTComp comp = new WTCOMPLib.WTCompClass();

        action.type(WTCOMPLib.tagWTCompActionType.wtaGeneralConfig);
        action.set("ActiveXDisplay_Flags", 5);
        action.set("BLOB_ForceConvertMetafile", false);

        axWTCompObject.run(action);
      }
      catch ( Exception )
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
