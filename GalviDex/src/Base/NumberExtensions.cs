/*
 * Small numeric helpers for percentage text, odd rounding and halving.
 */
using System;

namespace GalviDex.Base
{
    public static class NumberExtensions
    {
        public static string ToStringPercentage(this float val)
        {
            return val*100f + "%";
        }

        public static int CeilingOdd(this int n)
        {
            // Setting the low bit maps even n to n+1 and leaves odd n unchanged: 4 gives 5.
            return n | 1;
        }

        public static int Half(this int n)
        {
            // For negative n the shift rounds down: -3 gives -2.
            return n >> 1; // N / 2
        }
    }
}
