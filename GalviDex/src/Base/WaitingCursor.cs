/*
 * Shows a wait cursor for the lifetime of a using block, either on the given control or
 * application-wide through Cursor.Current when none is given. The constructor saves the previous
 * cursor, and Dispose restores it.
 */
using System;
using System.Windows.Forms;

namespace GalviDex.Base
{
    public class WaitingCursor : IDisposable
    {
        private Control Ctrl;
        private Cursor cursor;

        public WaitingCursor(Control ctrl = null)
        {
            Ctrl = ctrl;
            if (ctrl == null)
            {
                cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }
            else
            {
                cursor = ctrl.Cursor;
                ctrl.Cursor = Cursors.WaitCursor;
                ctrl.UseWaitCursor = true;
            }
            // Processes pending messages so the cursor change appears before the caller's work
            // begins; other queued events may run here too.
            Application.DoEvents();
        }

        public void Dispose()
        {
            if (Ctrl == null)
                Cursor.Current = cursor;
            else
            {
                Ctrl.Cursor = cursor;
                Ctrl.UseWaitCursor = false;
            }
            Application.DoEvents();
        }
    }
}
