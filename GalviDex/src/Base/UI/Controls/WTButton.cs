using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Flat button of the program. BaseFont is the font it shows while its Font is left ambient
    /// (designers set BaseFont and then Font = null).
    /// </summary>
    public class WTButton : Button
    {
        private Font baseFont;

        public WTButton()
        {
            FlatStyle = FlatStyle.Flat;
            UseVisualStyleBackColor = false;
        }

        [Category("Appearance")]
        public Font BaseFont
        {
            get { return baseFont ?? base.Font; }
            set { baseFont = value; if (value != null) base.Font = value; }
        }

        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value ?? baseFont; }
        }
    }
}
