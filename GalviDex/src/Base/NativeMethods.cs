using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GalviDex.Base
{
    /// <summary>
    /// user32 calls. Mono emulates SendMessage only; the others are answered in managed code there.
    /// </summary>
    public static class NativeMethods
    {
        public const int WM_SETREDRAW = 0x000B;
        public const int WM_SYSCOMMAND = 0x0112;
        private const int WM_APP = 0x8000;
        /// <summary>Messages the program's instances post to each other.</summary>
        public const int WM_CLOSEWTFORM = WM_APP + 1;
        public const int WM_CLOSEALLWTFORMS = WM_APP + 2;
        public const int WM_RELOADCUTDATA = WM_APP + 3;

        public static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessageW32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCaptureW32();

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDCW32(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDCW32(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll", EntryPoint = "MessageBox", CharSet = CharSet.Auto)]
        private static extern int MessageBoxW32(IntPtr hWnd, string text, string caption, uint type);

        /// <summary>Mono has no other process's windows to post to: nothing is sent there.</summary>
        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam) =>
            !IsMono && PostMessageW32(hWnd, msg, wParam, lParam);

        public static bool ReleaseCapture() => IsMono || ReleaseCaptureW32();

        /// <summary>IntPtr.Zero on Mono, which has no window device context.</summary>
        public static IntPtr GetWindowDC(IntPtr hWnd) => IsMono ? IntPtr.Zero : GetWindowDCW32(hWnd);

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC) => IsMono || hDC == IntPtr.Zero ? 0 : ReleaseDCW32(hWnd, hDC);

        /// <summary>Returns the pressed button's id (1 = OK), as user32's MessageBox does.</summary>
        public static int MessageBox(IntPtr hWnd, string text, string caption, uint type) =>
            IsMono ? (int)System.Windows.Forms.MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error) : MessageBoxW32(hWnd, text, caption, type);
    }
}
