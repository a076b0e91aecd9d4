using System;

namespace GalviDex.Base
{
    /// <summary>
    /// Arguments to send Windows Messages to a window form
    /// </summary>
	public class WMEventArgs : EventArgs
    {
        public Int32 msg;
        public Int32 wParam;
        public Int32 lParam;

        public WMEventArgs(Int32 _msg, Int32 _wParam, Int32 _lParam)
        {
            msg = _msg;
            lParam = _lParam;
            wParam = _wParam;
        }

    }
}
