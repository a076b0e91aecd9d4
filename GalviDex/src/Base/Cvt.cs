/*
 * Converts values with Convert.ChangeType after unwrapping a Nullable target to its underlying
 * type, and returns default or null for null input without converting.
 */
using System;

namespace GalviDex.Base
{
    /// <summary>
    /// Note that it is not Cvt.ChangeType()!
    /// </summary>
    public static class Cvt
    {
        // Converting nullable types: http://stackoverflow.com/questions/1749966/c-sharp-force-generic-type-t-to-be-nullable
        public static T ConvertValue<T>(this object value)
        {
            // For T = int?, ChangeType targets int and the boxed int then unboxes into int?.
            return value == null ? default(T) : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        public static object ConvertTo(this object value, Type targetType)
        {
            Type undelyingType = Nullable.GetUnderlyingType(targetType) ?? targetType;
            return value == null ? null : Convert.ChangeType(value, undelyingType);
        }
    }
}
