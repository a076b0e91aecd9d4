/*
 * Reports whether a DateTime lies strictly between the WTConst minimum and maximum, so the bounds
 * themselves fail.
 */
using System;

namespace GalviDex.Base
{
    public static class DateTypeExtensions
    {
        public static bool IsSQLValid(this DateTime dt)
        {
            return ((dt > WTConst.DATETIME_MIN_VALUE) && (dt < WTConst.DATETIME_MAX_VALUE));
        }
    }
}
