/*
 * A label that starts with the application's default font, background and label colour. Bold
 * switches between the default regular and bold fonts. ForeColor treats black and
 * DefaultLabelColor as the same value and stores DefaultLabelColor for both, recording in
 * IsColored whether a custom colour is in use. The Reset and ShouldSerialize pairs let the
 * designer write font and colour only when they differ from the defaults.
 */
using GalviDex.Shared.UIConstants.Colors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Shared.UIConstants.Fonts;

namespace GalviDex.Base.UI.Controls
{
    public class WTLabel : Label
    {
        private bool _bold;
        private Color _foreColor;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        private bool IsColored;

        public WTLabel()
        {
            Font = DefaultFonts.DefaultFont;
            this.BackColor = Colors.Forms.MainBackgroundColor;
            ForeColor = Fonts.DefaultLabelColor;
        }

        public bool Bold
        {
            get { return _bold; }
            set
            {
                _bold = value;
                // Bold does not inspect the current Font, so assigning Font directly later leaves
                // _bold unchanged.
                if (_bold)
                    Font = DefaultFonts.DefaultFontBold;
                else
                    Font = DefaultFonts.DefaultFont;
            }
        }

        public override Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                // Setting Color.Black stores DefaultLabelColor, so black cannot be shown on this
                // label.
                if (value == Color.Black || value == Fonts.DefaultLabelColor)
                {
                    IsColored = false;
                    _foreColor = Fonts.DefaultLabelColor;
                }
                else
                {
                    _foreColor = value;
                    IsColored = true;
                }
                base.ForeColor = _foreColor;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font { get { return base.Font; } set { base.Font = value; } }

        public override void ResetForeColor()
        {
            ForeColor = Fonts.DefaultLabelColor;
        }

        /// <summary>
        /// Found by the designer through the ShouldSerialize naming convention, so it works even
        /// though it is private.
        /// </summary>
        private bool ShouldSerializeForeColor()
        {
            return ForeColor != Fonts.DefaultLabelColor;
        }

        public override void ResetFont()
        {
            Font = DefaultFonts.DefaultFont;
        }

        private bool ShouldSerializeFont()
        {
            return !Equals(Font, DefaultFonts.DefaultFont);
        }
    }
}
