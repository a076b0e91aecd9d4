/*
 * Compares two colors by their A, R, G and B values only, so a named color equals an unnamed color
 * with the same values.
 */
using System.Drawing;

namespace GalviDex.Base
{
    public static class UIExtensions
    {
        public static bool IsTheSame(this Color self, Color other)
        {
            return (self.A == other.A && self.R == other.R && self.G == other.G && self.B == other.B);
        }
    }
}
