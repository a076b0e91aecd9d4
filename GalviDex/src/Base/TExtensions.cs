/*
 * Formats a TimeSpan as readable text with unit words and spacing taken from Z. Format 'd' gives
 * days, hours and minutes, 's' gives total hours, minutes and fractional seconds, and any other
 * format returns null.
 */
using System;

namespace GalviDex.Base
{
    public static class TExtensions
    {
        public static string ToDisplayString(this TimeSpan ts, string format)
        {
            string days    = "";
            string minutes = "";
            string result  = null;
            if (format == "d")
            {
                // In 'd', hours appear when nonzero, or as a zero hour when days are zero and
                // minutes positive. Seconds are never shown in this layout.
                if (ts.Hours == 0)
                {
                    if ((ts.Days == 0) && (ts.Minutes > 0))
                    {
                        days = $" 0{Z.SPACE}{Z.HOUR}";
                    }
                }
                else
                {
                    days = $" {ts.Hours}{Z.SPACE}{Z.HOUR}";
                }
                minutes = ts.Minutes > 0 ? $" {ts.Minutes}{Z.SPACE}{Z.MINUTE}" : "";
                result  = $"{ts.Days}{Z.SPACE}{Z.DAY}{days}{minutes}";
            }
            else if (format == "s")
            {
                // Days fold into hours, so 1 day 2 hours shows as 26 hours.
                int hours = (ts.Days * 24) + ts.Hours;
                days    = (hours > 0) ? $"{hours}{Z.SPACE}{Z.HOUR} " : "";
                minutes = ts.Minutes > 0 ? $"{ts.Minutes}{Z.SPACE}{Z.MINUTE} " : "";
                bool needsSeconds = ts.Seconds > 0 || ts.Milliseconds > 0 || (hours == 0 && ts.Minutes == 0);
                // The milliseconds become a fraction with three significant digits and the leading
                // zero trimmed: 250 ms gives '.25' and 0 ms gives an empty string.
                string pmSeconds  = $"{(ts.Milliseconds/1000f):G3}".TrimStart("0");
                string seconds    = needsSeconds ? $"{ts.Seconds}{pmSeconds}{" "}{Z.SECOND}" : "";
                result = $"{days}{minutes}{seconds}";
                if (!needsSeconds)
                {
                    result = result.TrimEnd();
                }
            }
            return result;
        }
    }
}
