/*
 * Event argument types that carry one value; the search variant stores it as object and can read
 * it as an int.
 */
using System;

namespace GalviDex.Base
{
    public class ValueEventArgs<T> : EventArgs
    {
        public T Value;
        public ValueEventArgs(T value)
            : base()
        {
            Value   = value;
        }
    }

    public class SearchValueEventArgs<T> : ValueEventArgs<object>
    {
        public SearchValueEventArgs(object value)
            : base(value)
        {
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for null and rounds fractional numbers.
        /// </summary>
        public int ValueAsInt { get { return Convert.ToInt32(Value); } }
    }
}
