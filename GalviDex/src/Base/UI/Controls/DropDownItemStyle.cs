using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// Specifies the appearance of a displaying DropDown Item in controls that do
    /// custom drawing. 
    /// </summary>
    public class DropDownItemStyle
    {
        /// <summary>
        /// Default ItemStyle: 
        ///     * font SystemFonts.DialogFont, 
        ///     * brush SystemBrushes.ControlText, 
        ///     * alignment HorizontalAlignment.Left.
        /// </summary>
        public static readonly DropDownItemStyle Default = new DropDownItemStyle();

        /// <summary>
        /// ItemStyle  font applied when drawn custom item and its setter are defined as public for Font property.
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// ItemStyle text brush applied when drawn custom item and its setter are defined as public for Brush property.
        /// </summary>
        public Brush Brush { get; set; }

        /// <summary>
        /// Recommended size padding. Not used.
        /// </summary>
        private Padding Padding { get; set; }
        /// <summary>
        /// Alignment for custom item drawn. 
        /// </summary>
        public HorizontalAlignment Alignment { get; set; }

        /// <summary>
        /// Private constructor forces to use public constructor with defined input params.
        /// </summary>
        private DropDownItemStyle() : this(SystemFonts.DialogFont, SystemBrushes.ControlText, HorizontalAlignment.Left) { }

        /// <summary>
        /// Public contructor for DropDownItemStyle.
        /// </summary>
        /// <param name="font"> font to render custom item.</param> 
        /// <param name="brush"> text brush to render custom item.</param>
        /// <param name="alignment">alignment to render custom item.</param>
        public DropDownItemStyle(Font font, Brush brush, HorizontalAlignment alignment = HorizontalAlignment.Left)
        {
            Font = font;
            Brush = brush;
            Alignment = alignment;
        }
        /// <summary>
        /// Evaluation of the font height.
        /// </summary>
        /// <param name="g"> GDI+ interface.</param>
        /// <returns> font height.</returns>
        public float GetHeight(Graphics g)
        {
            return Font.GetHeight(g);
        }

    }
}
