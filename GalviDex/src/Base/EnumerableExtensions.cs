/*
 * Dictionary helpers that sum counts across several dictionaries and read a value that falls back
 * to default when the key is absent.
 */
using System.Collections.Generic;
using System.Linq;

namespace GalviDex.Base
{
    public static class EnumerableExtensions
    {
        // Source of the following method: http://stackoverflow.com/a/11667890
        public static Dictionary<TSource, int> Merge<TSource>(this IEnumerable<Dictionary<TSource, int>> source)
        {
            // Folds the dictionaries pairwise and sums values per key: {a:1,b:2} and {a:3} give
            // {a:4,b:2}. Aggregate without a seed throws on an empty sequence.
            return source.Aggregate((cur, next) =>
                                    cur.Concat(next)
                           .GroupBy(o => o.Key)
                           .ToDictionary(item => item.Key, item => item.Sum(o => o.Value)));
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue ret;
            // When the key is missing, TryGetValue leaves ret as default(TValue).
            dictionary.TryGetValue(key, out ret);
            return ret;

        }
    }
}
