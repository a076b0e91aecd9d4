/*
 * Extends the standard text box so that pressing Enter raises an EnterPressed event. When the
 * border is FixedSingle, it also repaints that border in the shared default border color. The
 * constructor wires the KeyDown handler and applies the shared default font. WndProc lets the base
 * control handle a message first, then borrows the window device context, draws through the
 * overridable CustomDrawProc, and releases the context again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Classical OBRETIX textbox. Provides the EnterPressed event. 
    /// </summary>
    public class EnterTextBox : TextBox
    {
        public event EventHandler EnterPressed;

        public EnterTextBox()
        {
            KeyDown += EnterTextBox_KeyDown;
            Font = UIConstants.Fonts.DefaultFonts.DefaultFont;
            DoubleBuffered = true;
        }

        private void OnEnterPressed()
        {
            // The event is raised only when a handler is attached, and it passes null as the event
            // args, so subscribers must not read the second argument.
            EnterPressed?.Invoke(this, null);
        }


        #region KeyDown

        /// <summary>
        /// Processes the Enter key
        /// </summary>
        private void EnterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Only Return is matched and the key event is never marked handled, so normal text
                // box key processing still runs after EnterPressed.
                case Keys.Return:
                    OnEnterPressed();
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Custom draw of textboxes
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Base processing runs first so the custom border is painted over whatever the default
            // painting produced for the listed messages.
            base.WndProc(ref m);
            if (m.Msg.IsOneOf(133, 15, 5, 20) && BorderStyle == BorderStyle.FixedSingle)
            {
                IntPtr windowDC = NativeMethods.GetWindowDC(Handle);
                if (windowDC == IntPtr.Zero) return; // no window DC (Mono): the default border stays
                using (Graphics graphics = Graphics.FromHdc(windowDC))
                {
                    CustomDrawProc(graphics);
                }

                // Releases the device context taken above; by this point the using block has
                // already disposed the Graphics built on it.
                NativeMethods.ReleaseDC(Handle, windowDC);
            }
        }

        protected virtual void CustomDrawProc(Graphics g)
        {
            using (Pen pen = new Pen(Colors.Borders.DefaultBorderColor))
            {
                // Drawing to Width - 1 and Height - 1 keeps the outline's right and bottom edges
                // inside the window, because DrawRectangle covers one pixel past the given size.
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
