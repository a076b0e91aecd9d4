/*
 * Maps each SkinIds value to a fixed set of base and header colors and packages them in a Skin
 * object. GetSkin is the public way to build one: it calls the private per-color lookups, each of
 * which reads a constant from Colors, and fills the public fields and SkinId in one initializer.
 */
using System;
using GalviDex.Shared.UIConstants;
using System.Drawing;

namespace GalviDex.Base
{
    public class Skin
    {
        public System.Drawing.Color BaseColor;
        public Color ActiveHeaderForeColor, InactiveHeaderForeColor, ActiveHeaderBackColor, InactiveHeaderBackColor;

        public SkinIds SkinId { get; private set; }

        private static Color GetBaseColor(SkinIds skinId)
        {
            // Any id not listed, General included, falls to the General colors.
            switch (skinId)
            {
                case SkinIds.Tooling:   return Colors.DefaultSkinColors.Tooling;
                case SkinIds.CNC:       return Colors.DefaultSkinColors.CNC;
                case SkinIds.Processes: return Colors.DefaultSkinColors.Processes;
                case SkinIds.Logistics: return Colors.DefaultSkinColors.Logistics;
                default:                return Colors.DefaultSkinColors.General;
            }
        }

        private static Color GetActiveHeaderForeColor(SkinIds skinId)
        {
            return Colors.Fonts.ActiveHeaderColor;
        }
        private static Color GetInactiveHeaderForeColor(SkinIds skinId)
        {
            // Only Tooling gets the dedicated inactive header font color; every other skin uses
            // the ordinary label color.
            switch(skinId) {
                case SkinIds.Tooling: return Colors.Fonts.InactiveHeaderColor;
                default: return Colors.Fonts.DefaultLabelColor;
            }
        }

        /// <summary>
        /// The active header background is the skin's base color itself, so changing GetBaseColor
        /// changes both.
        /// </summary>
        private static Color GetActiveHeaderBackColor(SkinIds skinId)
        {
            return GetBaseColor(skinId);
        }

        private static Color GetInactiveHeaderBackColor(SkinIds skinId)
        {
            switch (skinId)
            {
                case SkinIds.Tooling:   return Colors.DefaultSkinColors.ToolingInactive;
                case SkinIds.CNC:       return Colors.DefaultSkinColors.CNCInactive; 
                case SkinIds.Processes: return Colors.DefaultSkinColors.ProcessesInactive; 
                case SkinIds.Logistics: return Colors.DefaultSkinColors.LogisticsInactive;
                default:                return Colors.DefaultSkinColors.GeneralInactive;
            }
        }

        /// <summary>
        /// Each call builds a new object; the fields are public and writable, so altering one
        /// returned skin does not affect skins returned by later calls.
        /// </summary>
        public static Skin GetSkin(SkinIds skinId)
        {
            return new Skin() { SkinId = skinId,
                                BaseColor = GetBaseColor(skinId),
                                ActiveHeaderForeColor = GetActiveHeaderForeColor(skinId),
                                InactiveHeaderForeColor = GetInactiveHeaderForeColor(skinId), 
                                ActiveHeaderBackColor = GetActiveHeaderBackColor(skinId), 
                                InactiveHeaderBackColor = GetInactiveHeaderBackColor(skinId)
            };
        }

        /// <summary>
        /// For example a CNC skin prints as "Skin(CNC)".
        /// </summary>
        public override string ToString()
        {
            return String.Format("Skin({0})", SkinId);
        }
    }
}
