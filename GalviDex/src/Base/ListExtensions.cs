using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GalviDex.Base
{
    public static class ListExtensions
    {
        public static bool Contains(this IEnumerable<string> source, string toCheck, StringComparison comp = StringComparison.InvariantCultureIgnoreCase)
        {
            return source.Any(sstring => sstring.Equals(toCheck, comp));
        }

        /// <summary>
        /// ForEach that replaces each item with the action's result in place and returns the same list.
        /// Use when regular List.ForEach doesn't work, like inside a local function, because you cannot modify its context...
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static List<T> ForEachAsFor<T>(this List<T> source, Func<T, T> action)
        {
            for (int i = 0; i < source.Count; i++)
            {
                source[i] = action(source[i]);
            }
            return source;
        }

        public static string AsString(this IEnumerable<string> listOfTokens, string separator = ",")
        {
            return String.Join(separator, listOfTokens.ToArray());
        }

        public static bool IsOneOf<T>(this T self, params T[] elems)
        {
            return ((IEnumerable<T>)elems).Contains(self);
        }

        public static List<T> Clone<T>(this IList<T> listToClone) where T : ICloneable
        {
            return listToClone.Select(item => (T)item.Clone()).ToList();
        }
    }
}
