/*
 * Holds the shared color palette as public static Color fields, grouped into classes for borders,
 * font colors, form backgrounds, geometry parts, department skin colors and paler inactive
 * versions of those colors. Some fields are computed from other fields when their class is first
 * initialized. Color is a struct, so those fields keep copies of the values at that moment. The
 * fields are not readonly, so code can reassign them later, and derived fields will not follow
 * such changes.
 */
using System.Drawing;

namespace GalviDex.Shared.UIConstants.Colors
{
    public static class Borders
    {
        public static Color DefaultBorderColor = Color.FromArgb(192, 192, 192);
        public static Color DefaultOuterFocusBorderColor = Color.FromArgb(66, 66, 66);
        public static Color FocusedBorderColor = Color.Black;
    }

    public static class Fonts
    {
        public static Color MainMenuFontColor = Color.FromArgb(94, 94, 94);
        public static Color DefaultLabelColor = Color.FromArgb(66, 66, 66);
        public static Color InactiveCaptionColor = Color.Gray;
        public static Color ActiveHeaderColor = Color.White;
        public static Color InactiveHeaderColor = Color.Gray;
        public static Color GeneralInactive = Color.LightGray;
    }

    public static class Forms
    {
        public static Color MainMenuBackgroundColor = Color.FromArgb(241, 241, 241);
        public static Color MainBackgroundColor = Color.White;

        /// <summary>
        /// Static initializers run in text order, so this copies the value MainMenuBackgroundColor
        /// already has; if moved above that field, it would get Color.Empty instead.
        /// </summary>
        public static Color InactiveCaptionColor = MainMenuBackgroundColor;
        public static Color ActiveCaptionColor = MainBackgroundColor;
        public static Color NotEmptyContentColor = Color.FromArgb(195, 218, 249);
    }

    public static class Geometry
    {
        public static Color Cutter = Color.Gold;
        public static Color Shank = Color.Blue;
        public static Color Adapter = Color.DimGray;
    }

    public static class DefaultSkinColors
    {
        /// <summary>
        /// Moves each channel three quarters of the way to 255 with integer division, and the
        /// result is always opaque; e.g. Tooling (55, 97, 160) becomes (205, 215, 231). The
        /// Inactive fields below call this during initialization, so each base color must be
        /// declared before the field that uses it.
        /// </summary>
        private static Color GetLighter(Color baseColor)
        {
            // interpolate each channel 75% of the way towards 255
            return Color.FromArgb(
                (baseColor.R + (255 - baseColor.R) * 3 / 4),
                (baseColor.G + (255 - baseColor.G) * 3 / 4),
                (baseColor.B + (255 - baseColor.B) * 3 / 4)
            );
        }
        
        // Main
        public static Color Tooling         = Color.FromArgb(55, 97, 160);
        public static Color CNC             = Color.FromArgb(0, 127, 130);
        public static Color Processes       = Color.FromArgb(162, 105, 54);
        public static Color Logistics       = Color.FromArgb(201, 21, 23);
        public static Color General         = Color.FromArgb(83, 71, 65);

        // Lighter
        public static Color ToolingInactive     = GetLighter(Tooling);
        public static Color CNCInactive         = GetLighter(CNC);
        public static Color ProcessesInactive   = GetLighter(Processes);
        public static Color LogisticsInactive   = GetLighter(Logistics);
        public static Color GeneralInactive     = GetLighter(General);

        public static Color RibbonPanelDivider  = Color.FromArgb(210, 210, 210);
        public static Color BackColorOnHover    = Color.FromArgb(213, 213, 213);
    }

    public static class MainDepartmentColors
    {
        /// <summary>
        /// Reading DefaultSkinColors here runs that class's initializer first, and each field keeps
        /// its own copy of the color, so later reassignment in DefaultSkinColors does not change
        /// these fields.
        /// </summary>
        public static Color Tooling     = DefaultSkinColors.Tooling;
        public static Color CNC         = DefaultSkinColors.CNC;
        public static Color Processes   = DefaultSkinColors.Processes;
        public static Color Logistics   = DefaultSkinColors.Logistics;
        public static Color General     = DefaultSkinColors.General;
    }
}
