/*
 * Parses percentage text into a fraction, with a throwing entry point and a non-throwing one.
 */
using System;

namespace GalviDex.Base
{
    public class WTPercentValueFormatter
    {
        public static float Parse(string inputS)
        {
            try
            {
                // Trailing percent signs and spaces are stripped, the number is parsed with the
                // current culture and then divided by 100: '45 %' gives 0.45.
                return float.Parse(inputS.TrimEnd('%', ' ')) / 100f;
            }
            catch(Exception e) 
            {
                throw new FormatException("Input string '" + inputS + "' is Percentage incompatible", e);
            }
        }

        public static bool TryParse(string inputS, out float result)
        {
            try
            {
                result = Parse(inputS);
                return true;
            }
            catch (FormatException)
            {
                // On failure TryParse yields 0 and false.
                result = 0.0f;
                return false;
            }
        }
    }
}
