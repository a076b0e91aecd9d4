/*
 * Shows a standard Windows message box whose button captions can be replaced. Show installs a
 * thread-local CBT hook on the calling thread, then calls MessageBox.Show. When the dialog is
 * about to be activated, DialogHookProc writes each caption property that is not null onto the
 * button with the matching dialog item ID. Show removes the hook once the box returns. The hook
 * handle and delegate are static, so all instances share them, and only one box should use the
 * hook at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Forms
{
    public class CMessageBox
    {
        private delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Kept in a static field so the delegate passed to native code stays reachable for as long
        /// as the hook is installed.
        /// </summary>
        private static HookProc dlgHookProc;
        private const int WH_CBT = 5;

        private const int HCBT_ACTIVATE = 5;

        /// <summary>
        /// These IDs are the standard Win32 message box button IDs (IDOK through IDNO), which
        /// SetDlgItemText uses to find each button.
        /// </summary>
        private const int ID_BUT_OK = 1;
        private const int ID_BUT_CANCEL = 2;
        private const int ID_BUT_ABORT = 3;
        private const int ID_BUT_RETRY = 4;
        private const int ID_BUT_IGNORE = 5;
        private const int ID_BUT_YES = 6;
        private const int ID_BUT_NO = 7;

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool UnhookWindowsHookEx(int idHook);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll")]
        private static extern bool SetDlgItemText(IntPtr hWnd, int nIDDlgItem, string lpString);

        private static int _hook;

        /// <summary>
        /// A property left null keeps the button's default system caption.
        /// </summary>
        public string BUT_OK { get; set; }
        public string BUT_CANCEL { get; set; }
        public string BUT_ABORT { get; set; }
        public string BUT_RETRY { get; set; }
        public string BUT_IGNORE { get; set; }
        public string BUT_YES { get; set; }
        public string BUT_NO { get; set; }

        public CMessageBox()
        {
        }

        private int DialogHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // A negative code means the hook must not handle the message and has to pass it
            // straight to the next hook.
            if (nCode < 0)
            {
                // let system call the next hook
                return CallNextHookEx(_hook, nCode, wParam, lParam);
            }

            // For HCBT_ACTIVATE, wParam is the handle of the window about to be activated, here
            // the message box dialog itself.
            if (nCode == HCBT_ACTIVATE)
            {
                if (BUT_OK != null)
                    SetDlgItemText(wParam, ID_BUT_OK, BUT_OK);

                if (BUT_CANCEL != null)
                    SetDlgItemText(wParam, ID_BUT_CANCEL, BUT_CANCEL);

                if (BUT_ABORT != null)
                    SetDlgItemText(wParam, ID_BUT_ABORT, BUT_ABORT);

                if (BUT_RETRY != null)
                    SetDlgItemText(wParam, ID_BUT_RETRY, BUT_RETRY);

                if (BUT_IGNORE != null)
                    SetDlgItemText(wParam, ID_BUT_IGNORE, BUT_IGNORE);

                if (BUT_YES != null)
                    SetDlgItemText(wParam, ID_BUT_YES, BUT_YES);

                if (BUT_NO != null)
                    SetDlgItemText(wParam, ID_BUT_NO, BUT_NO);
            }
            return CallNextHookEx(_hook, nCode, wParam, lParam);
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            dlgHookProc = new HookProc(DialogHookProc);
            // The hook is limited to the current thread, the one MessageBox.Show runs its modal
            // loop on, so only dialogs from this thread are affected.
            _hook = SetWindowsHookEx(WH_CBT, dlgHookProc, IntPtr.Zero, (int)GetCurrentThreadId());
            var result = MessageBox.Show(text, caption, buttons, icon);
            // Removed after the modal call returns, so later dialogs on this thread keep their
            // normal captions.
            UnhookWindowsHookEx(_hook);
            return result;
        }
    }
}
