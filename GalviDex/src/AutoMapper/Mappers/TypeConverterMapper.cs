/*
 * Maps values through System.ComponentModel type converters. GetConverter checks three options in
 * order and returns a deferred call for the first that fits. First it checks whether the source
 * type's converter can convert to the destination type. Next, if the destination is nullable, it
 * checks the same converter against the underlying type. Finally it checks whether the destination
 * type's converter can convert from the source type. IsMatch succeeds only when one of these is
 * found, and Map runs it.
 */
using System;
using System.ComponentModel;
using AutoMapper.Internal;

namespace AutoMapper.Mappers
{
    public class TypeConverterMapper : IObjectMapper
    {
        public object Map(ResolutionContext context, IMappingEngineRunner mapper)
        {
            // A null source is not converted; the engine creates the destination object instead.
            if (context.SourceValue == null)
                return mapper.CreateObject(context);
            var converter = GetConverter(context);
            return converter == null ? null : converter();
        }

        private static Func<object> GetConverter(ResolutionContext context)
        {
            var typeConverter = GetTypeConverter(context.SourceType);
            if (typeConverter.CanConvertTo(context.DestinationType))
                return () => typeConverter.ConvertTo(context.SourceValue, context.DestinationType);

            // For a destination of int?, the source converter is asked about int, and the result
            // is converted to int.
            if (context.DestinationType.IsNullableType() &&
                typeConverter.CanConvertTo(Nullable.GetUnderlyingType(context.DestinationType)))
                return () => typeConverter.ConvertTo(context.SourceValue, Nullable.GetUnderlyingType(context.DestinationType));

            // Fallback: switch to the destination type's converter and check whether it can read
            // the source type.
            typeConverter = GetTypeConverter(context.DestinationType);

            if (typeConverter.CanConvertFrom(context.SourceType))
                return () => typeConverter.ConvertFrom(context.SourceValue);

            return null;
        }

        public bool IsMatch(ResolutionContext context)
        {
            return GetConverter(context) != null;
        }

        static TypeConverter GetTypeConverter(Type type)
        {
            return TypeDescriptor.GetConverter(type);
        }
    }
}
