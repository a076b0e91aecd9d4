/*
 * Defers size-change handling: reading Handle ensures a window handle exists so that BeginInvoke
 * can queue base.OnSizeChanged to run later.
 */
using System;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class WTPanel : Panel
    {
        protected override void OnSizeChanged(EventArgs e)
        {
            IntPtr handle = base.Handle;
            BeginInvoke((MethodInvoker)delegate
            {
                base.OnSizeChanged(e);
            });
        }
    }
}
