/*
 * Copies a NameValueCollection into a new one, key by key, but only when both the source and
 * destination types are exactly NameValueCollection; otherwise, or for a null source, Map returns
 * null.
 */
using System.Collections.Specialized;

namespace AutoMapper.Mappers
{
    public class NameValueCollectionMapper : IObjectMapper
    {
        public object Map(ResolutionContext context, IMappingEngineRunner mapper)
        {
            if (!IsMatch(context) || context.SourceValue == null)
            {
                return null;
            }
            var result = new NameValueCollection();
            var sourceValue = context.SourceValue as NameValueCollection;
            foreach (var key in sourceValue.AllKeys)
            {
                // The indexer joins all values stored under a key with commas, so a key holding
                // several values is copied as one combined value.
                result.Add(key, sourceValue[key]);
            }
            return result;
        }

        public bool IsMatch(ResolutionContext context)
        {
            return context.SourceType == typeof(NameValueCollection) &&
                   context.DestinationType == typeof(NameValueCollection);
        }
    }
}
