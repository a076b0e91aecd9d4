/*
 * Adds five platform mappers to the shared MapperRegistry.Mappers list. Each is inserted directly
 * ahead of a named default mapper, so the lookup tries it before that default. Calls happen in a
 * fixed order inside Initialize, and each insert shifts the positions of later entries.
 */
using System.Linq;

namespace AutoMapper.Mappers
{
    public class PlatformSpecificMapperRegistryOverride : IPlatformSpecificMapperRegistry
    {
        private object mapperLock = new object();

        public void Initialize()
        {
            this.InsertBefore<Mappers.TypeMapMapper>(new DataReaderMapper());
            this.InsertBefore<Mappers.DictionaryMapper>(new NameValueCollectionMapper());
            this.InsertBefore<Mappers.AssignableMapper>(new ListSourceMapper());
            this.InsertBefore<Mappers.CollectionMapper>(new HashSetMapper());
            this.InsertBefore<Mappers.NullableSourceMapper>(new TypeConverterMapper());
        }

        private void InsertBefore<TObjectMapper>(IObjectMapper mapper) where TObjectMapper : IObjectMapper
        {
            // The lock holds across both the search and the insert, so the found index is still
            // current when the insert uses it.
            lock (this.mapperLock)
            {
                var defaultMapper = (from om in MapperRegistry.Mappers 
                    where om is TObjectMapper 
                    select om).FirstOrDefault();
                // If no mapper of the named type is present, index 0 puts the new mapper at the
                // very front of the list.
                var index = defaultMapper != null ? MapperRegistry.Mappers.IndexOf(defaultMapper) : 0;
                MapperRegistry.Mappers.Insert(index, mapper);
            }
        }
    }
}
