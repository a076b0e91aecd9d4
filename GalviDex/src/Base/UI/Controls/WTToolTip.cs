/*
 * An owner-drawn tooltip with an optional icon to the left of the text, a custom font and an
 * optional standard background. Popup measures the text, falling back to Sans Serif 8.25 when no
 * font is set, and widens the tip for the icon plus a margin. OnDraw then paints the icon and the
 * text, each centred vertically. The tooltip disposes its icon and font itself.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class WTToolTip : ToolTip
    {
        private const int MiddleMargin = 3;
        public Icon CustomIcon { get; set; }

        public Font CustomFont { get; set; }

        public bool FillBackground { get; set; }

        public WTToolTip()
        {
            Active = true;
            OwnerDraw = true;

            Draw += OnDraw;

            Popup += (sender, e) =>
            {
                if (CustomFont == null)
                {
                    CustomFont = new Font("Sans Serif", 8.25f);
                }
                Size size = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl), CustomFont);


                if (CustomIcon != null)
                {
                    // With text measured at 100×13 and a 16×16 icon, the tip becomes 119×16.
                    size = new Size(size.Width + CustomIcon.Size.Width + MiddleMargin, Math.Max(size.Height, CustomIcon.Size.Height));
                }
                e.ToolTipSize = size;
            };
        }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {

            if (FillBackground)
            {
                e.DrawBackground();
            }

            try
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    sf.HotkeyPrefix = HotkeyPrefix.None;
                    // NoWrap keeps the text on one line, consistent with the single-line
                    // measurement in Popup.
                    sf.FormatFlags = StringFormatFlags.NoWrap;

                    int x = 0;
                    if (CustomIcon != null)
                    {
                        // The icon is centred vertically; with bounds 20 high and a 16-high icon
                        // it is drawn at y = 2.
                        e.Graphics.DrawIcon(CustomIcon, 0, (e.Bounds.Height - CustomIcon.Height) / 2);
                        x = CustomIcon.Width + MiddleMargin;
                    }

                    e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    using (SolidBrush brush = new SolidBrush(ForeColor))
                    {
                        e.Graphics.DrawString(e.ToolTipText, CustomFont, brush, new Point(x, e.Bounds.Height / 2), sf);
                    }
                    
                }
            }
            catch (Exception)
            {
                // If drawing fails, the bounds are filled with an almost fully transparent red.
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(1, 255, 0, 0)), e.Bounds);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // The icon and font are disposed with the tooltip, so objects assigned to them must
            // not be shared with anything still in use.
            CustomIcon?.Dispose();
            CustomFont?.Dispose();
            base.Dispose(disposing);
        }
    }
}
