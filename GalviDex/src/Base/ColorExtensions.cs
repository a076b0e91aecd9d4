/*
 * Blends one color toward another with a per-channel weighted average of red, green and blue.
 */
using System;
using System.Drawing;
using Color = System.Drawing.Color;

namespace GalviDex.Base
{
    public static class ColorExtensions
    {
        public static Color OverlayWith(this Color originalColor, Color overlayColor, double amount)
        {
            if (amount < 0 || amount > 1)
            {
                throw new ArgumentOutOfRangeException();
            }
            // Each channel is overlay*amount + original*(1-amount): amount 0.25, overlay R 200 and
            // original R 40 give 50+30=80. FromArgb with three channels makes the result fully
            // opaque.
            byte r = (byte)((overlayColor.R * amount) + originalColor.R * (1 - amount));
            byte g = (byte)((overlayColor.G * amount) + originalColor.G * (1 - amount));
            byte b = (byte)((overlayColor.B * amount) + originalColor.B * (1 - amount));
            return Color.FromArgb(r, g, b);
        }
    }
}
