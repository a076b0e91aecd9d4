/*
 * Renders TimeSpans as compact text and parses such text back. GetFormat returns this object only
 * for ICustomFormatter, so string.Format with this provider sends every argument through Format.
 * Only a TimeSpan with format 's' or 'd' gets the custom layout; everything else uses the
 * argument's own formatting. Parse reads number-and-unit pairs such as '3d 11h 37m' or '1.5h', and
 * TryParse turns its FormatException into a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace GalviDex.Base
{
    public class WTTimeSpanFormatter : ICustomFormatter, IFormatProvider
    {
        public object GetFormat(Type formatType)
        {
            return (formatType == typeof(ICustomFormatter)) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // A null argument or a null format also takes the fallback path.
            if (arg == null || arg.GetType() != typeof(TimeSpan) || !format.IsOneOf("s", "d"))
            {
                return DoAlternativeFormatting(format, arg);
            } 

            string days    = ""; 
            string minutes = "";
            string result  = null;
            TimeSpan ts    = (TimeSpan)arg;
            if (format == "d")  // full format (just days + minutes): "3d 11h 37m"
            {
                // Hours appear when nonzero, or as a zero hour when days are zero and minutes
                // positive. 3 days 11 hours 37 minutes renders as day, hour and minute parts in
                // that order, and seconds are dropped.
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
            else if (format == "s") // absolute maximum, this is the most useful
            {
                // Days fold into hours, so 1 day 2 hours 5 minutes gives 26 hours and 5 minutes.
                int hours = (ts.Days * 24) + ts.Hours; // Typically, TimeSpans are only days and minutes
                days    = (hours > 0) ? $"{hours}{Z.SPACE}{Z.HOUR} " : "";
                minutes = ts.Minutes > 0 ? $"{ts.Minutes}{Z.SPACE}{Z.MINUTE} " : "";

                // Seconds are displayed when present or when hours and minutes are all zero:
                bool needsSeconds = ts.Seconds > 0 || ts.Milliseconds > 0 || (hours == 0 && ts.Minutes == 0);

                // https://msdn.microsoft.com/en-us/library/aa692212(v=vs.71).aspx
                string pmSeconds  = $"{(ts.Milliseconds/1000f):G3}".TrimStart("0");
                // pmSeconds holds the milliseconds as a fraction with three significant digits and
                // the leading zero trimmed. So 2 s 250 ms prints 2.25 before the seconds word, and
                // 0 ms adds nothing.
                string seconds    = needsSeconds ? $"{ts.Seconds}{pmSeconds}{" "}{Z.SECOND}" : "";

                result = $"{days}{minutes}{seconds}";
                // Without seconds the text ends with the trailing space of the hour or minute
                // part, which is trimmed here.
                if (!needsSeconds)
                {
                    result = result.TrimEnd();
                }
            }

            return result;
        }

        private static string DoAlternativeFormatting(string format, object arg)
        {
            IFormattable formattableArg = arg as IFormattable;
            // Without IFormattable the plain ToString is used, and a null argument becomes an
            // empty string.
            return (formattableArg != null) ? formattableArg.ToString(format, CultureInfo.CurrentCulture) :
                                              (arg?.ToString() ?? string.Empty);
        }

        public static TimeSpan Parse(string inputS, string format="d")
        {
            if (!format.IsOneOf("s", "d"))
            {
                // Use the default .NET parser
                return TimeSpan.Parse(inputS);
            }

            // Splitting on unit letters leaves the numbers: '3d 11h 37m' gives '3', ' 11' and '
            // 37'. The default float parsing accepts the leading spaces.
            string[] digits = inputS.Trim().ToLower().Split(new string[] { "d", "h", "m", "s", "ms" }, StringSplitOptions.RemoveEmptyEntries);
            // Splitting on digits, decimal marks and spaces leaves the unit letters in order,
            // lowercased: 'd', 'h', 'm'. Each unit must pair with the number at the same index.
            string[] delims = inputS.Trim().Split(new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", ".", ",", " "}, StringSplitOptions.RemoveEmptyEntries)
                        .Select(ds => ds.ToLower()).ToArray();
            // Counts that do not match fall back to TimeSpan.Parse, except a lone number without a
            // unit.
            if (delims.Length != digits.Length && !(delims.Length == 0 && digits.Length == 1))
            {
                // Use the default .NET parser
                return TimeSpan.Parse(inputS);
            }

            List<float> digList;
            try
            {
                digList = digits.Select(float.Parse).ToList();
            }
            catch (Exception e) 
            {
                throw new FormatException("Input string '" + inputS + "' is TimeSpan incompatible - duration is not a number", e);
            }

            // For example, '90' with format 's' is read as 90 seconds.
            if (delims.Length == 0 && digits.Length == 1) // implicit 'format' specifier was val:
            {
                delims = new string[] { format };
            }

            int   d  = 0;   
            int   h  = 0;
            int   m  = 0;
            int   s  = 0;
            int   ms = 0;
            float dd = 0.0f;
            float mm = 0.0f;
            float ss = 0.0f;
            float mms= 0.0f;
            // Each unit keeps its whole part and saves the fraction for the next smaller unit. A
            // repeated unit overwrites its earlier value.
            for (int j=0; j<delims.Length; j++)
            {
                switch(delims[j])
                {
                case "d": 
                    d = (int)digList[j];
                    dd = digList[j] - d;
                    break;              
                case "h": 
                    h = (int)digList[j];
                    // The fraction of hours is saved in mm and later converted to minutes.
                    mm = digList[j] - h;
                    break;              
                case "m": 
                    m = (int)digList[j];
                    // The fraction of minutes is saved in ss and later converted to seconds.
                    ss = digList[j] - m;
                    break;              
                case "s": 
                    s = (int)digList[j];
                    mms = digList[j] - s;
                    break;              
                case "ms":
                    // Any fraction of milliseconds is dropped.
                    ms = (int)digList[j];
                    break;              
                default:
                    throw new FormatException("Input string '" + inputS + "' is TimeSpan incompatible - wrong digit specifier '" + delims[j] + "'");
                }
            }
            // Fractions move down one unit and are truncated: '1.5d' adds 12 hours, '2.5h' adds 30
            // minutes and '1.25m' adds 15 seconds.
            h  += (int)(dd * 24);
            m  += (int)(mm * 60);
            s  += (int)(ss * 60);
            ms += (int)(mms * 1000);
            // The constructor normalizes out-of-range parts, so 90 seconds becomes 1 minute 30
            // seconds.
            return new TimeSpan(d, h, m, s, ms);
        }

        public static bool TryParse(string inputS, string format, out TimeSpan result)
        {
            try
            {
                result = Parse(inputS, format);
                return true;
            }
            catch (FormatException)
            {
                result = TimeSpan.Zero;
                return false;
            }
        }
    }
}
