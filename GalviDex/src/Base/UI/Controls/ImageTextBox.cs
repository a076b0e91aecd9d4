/*
 * Adds a 16x16 image button at the right end of a validatable text box, shown with a balloon
 * tooltip by ShowImage and hidden again by HideImage. The button is created lazily on first
 * access. Each change of visibility also sends EM_SETMARGINS, so the edit control's right text
 * margin equals the button width while the button is shown and zero while it is hidden. This keeps
 * the text from running under the image.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Event based TextBox which is nice for Wizard-Validation.
    /// </summary>
    public class ImageTextBox : ValidatableTextBox
    {
        /// <summary>
        /// Win32 edit-control message that sets text margins: wParam selects the margin, and lParam
        /// carries the left width in its low word and the right width in its high word.
        /// </summary>
        private const int EM_SETMARGINS = 0xD3;
        /// <summary>
        /// Passed as wParam so only the right margin is changed.
        /// </summary>
        private const int EC_RIGHTMARGIN = 2;

        /// <summary>
        /// Shared by ShowImage and HideImage; it is released in Dispose.
        /// </summary>
        private readonly ToolTip tt = new ToolTip { AutomaticDelay = 500, Active = true, IsBalloon = true };

        /// <summary>
        /// Please make sure that the Img fits into Image-Size 16x16.
        /// </summary>
        public Image ValidationImage { get; set; }
        private Button _btn;
        /// <summary>
        /// The first read creates the button, so its size comes from ClientSize and its image from
        /// ValidationImage at that moment; later changes to either are not applied.
        /// </summary>
        private Button btn
        {
            get
            {
                if (_btn == null)
                    SetButton();
                return _btn;
            }
            set
            {
                _btn = value;
            }
        }

        private int ButtonMarginSide
        {
            get { return EC_RIGHTMARGIN; }
        }

        /// <summary>
        /// Packs the button width into lParam, e.g. a width of 25 gives 25 &lt;&lt; 16 = 1638400, a
        /// 25-pixel right margin; the low-word form is the left-margin layout.
        /// </summary>
        private int ButtonMarginLength
        {
            get
            {
                if (ButtonMarginSide == EC_RIGHTMARGIN)
                    return btn.Width << 16;
                else
                    return btn.Width & 0x0000FFFF;
            }
        }
        
        private void SetButton()
        {
            // The width of 25 also becomes the reserved right text margin through
            // ButtonMarginLength.
            _btn = new Button
            {
                Size = new Size(25, ClientSize.Height + 2)
            }; // +1/+1 is for wider edges

            // +1 is for wider edges in the top ^^ ... if not set the edge is white
            btn.Location = new Point(ClientSize.Width - btn.Width, -1);
            btn.Cursor = Cursors.Default;
            btn.Image = ValidationImage;
            btn.BackColor = DefaultBackColor;
            // Stays hidden until ShowImage; ImageVisible reads this flag back.
            btn.Visible = false;
            Controls.Add(btn);
        }

        public void ShowImage(string toolTipText)
        {
            ImageVisible = true;
            // The message is attached to the button, so it appears when the pointer is over the
            // image.
            tt.SetToolTip(btn, toolTipText);
        }

        public void HideImage()
        {
            // Clears the text before hiding, so no stale tip remains on the hidden button.
            tt.SetToolTip(btn, "");
            ImageVisible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                tt.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// property for show/Hide the images.
        /// </summary>
        private bool ImageVisible
        {
            get
            {
                return btn.Visible;
            }

            set
            {
                btn.Visible = value;

                // Reserves the button width as the right margin while visible and resets it to 0
                // when hidden, giving the text the full width back.
                NativeMethods.SendMessage(Handle, EM_SETMARGINS, (IntPtr)ButtonMarginSide, value ? (IntPtr)ButtonMarginLength : (IntPtr)0);
            }
        }
    }
}
