/*
 * Wraps a comparable value in a reference type that is itself IComparable and orders by the
 * wrapped value, and can wrap a whole sequence into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviDex.Base
{
    public class TypeWrapper<T> : IComparable where T : IComparable
    {
        public T Value { get; set; }

        public TypeWrapper(T val)
        {
            this.Value = val;
        }

        public int CompareTo(object obj)
        {
            // The argument must be a TypeWrapper<T>; anything else makes the cast throw.
            return Value.CompareTo(((TypeWrapper<T>)obj).Value);
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }

        public static List<TypeWrapper<T>> WrapList(IEnumerable<T> sourceList)
        {
            return sourceList.Select(item => new TypeWrapper<T>(item)).ToList();
        }
    }
}
