/*
 * Builds the shared Font instances once, when the class is first used: three point sizes, each in
 * regular and bold, plus a menu header font. All of them use the system default font family except
 * the header font.
 */
using System.Drawing;

namespace GalviDex.Shared.UIConstants.Fonts
{
    public static class DefaultFonts
    {
        /// <summary>
        /// This field and the sizes must stay above the Font fields, because static initializers
        /// run in text order and the fonts read these values as they are built.
        /// </summary>
        private static readonly FontFamily DefaultFontFamily = SystemFonts.DefaultFont.FontFamily;
        private static float RegularSize = 8.25f;
        private static float PlusSize = 9.25f;
        private static float TitleSize = 11.25f;

        public static Font DefaultFont = new Font(DefaultFontFamily, RegularSize, FontStyle.Regular);
        public static Font DefaultFontBold = new Font(DefaultFontFamily, RegularSize, FontStyle.Bold, GraphicsUnit.Point, 0);
        public static Font DefaultFontBigger = new Font(DefaultFontFamily, PlusSize, FontStyle.Regular, GraphicsUnit.Point, 0);
        public static Font DefaultFontBiggerAndBold = new Font(DefaultFontFamily, PlusSize, FontStyle.Bold, GraphicsUnit.Point, 0);
        public static Font DefaultTitle = new Font(DefaultFontFamily, TitleSize, FontStyle.Regular, GraphicsUnit.Point, 0);
        public static Font DefaultTitleBold = new Font(DefaultFontFamily, TitleSize, FontStyle.Bold, GraphicsUnit.Point, 0);

        /// <summary>
        /// Names the Arial family directly instead of using DefaultFontFamily, so this font is not
        /// tied to the system default font.
        /// </summary>
        public static Font DefaultMenuHeaderFont = new Font("Arial", 9F, FontStyle.Bold);
    }
}
