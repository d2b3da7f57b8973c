/*
 * Maps CLR types to OData EDM types, builds OData response writers from the current ASP.NET
 * request and response, and converts CLR values that have no matching EDM primitive kind.
 * GetEdmTypeReference resolves a type in a fixed order: first the primitive table, then an
 * enumerable whose element type resolves, then a model type named after the CLR type in the
 * Orchard.OData namespace. GetODataMessageWriter sets the Content-Type header, wraps the response
 * stream and takes its service root from ODataRootService. ConvertUnsupportedPrimitives turns
 * values into the forms the table declares, so that written values agree with the model's types.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using Microsoft.OData;
using Microsoft.OData.Edm;


namespace Orchard.OData {
    internal static class ODataExtensions
    {
        /// <summary>
        /// Fixed table from CLR type to EDM primitive type, where each nullable value type maps to
        /// the same kind as its underlying type. Types with no EDM kind of their own are widened or
        /// turned into text: UInt16 to Int32; UInt32 and UInt64 to Int64; char, char[] and XElement
        /// to String; DateTime to DateTimeOffset. ConvertUnsupportedPrimitives applies the matching
        /// conversions to values.
        /// </summary>
        private static readonly Dictionary<Type, IEdmPrimitiveType> _builtInTypesMapping = new Dictionary<Type, IEdmPrimitiveType>
        {
            { typeof(String), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.String) },
            { typeof(Boolean), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Boolean) },
            { typeof(Nullable<Boolean>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Boolean) },
            { typeof(Byte), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Byte) },
            { typeof(Nullable<Byte>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Byte) },
            { typeof(DateTime), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.DateTimeOffset) },
            { typeof(Nullable<DateTime>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.DateTimeOffset) },
            { typeof(Decimal), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Decimal) },
            { typeof(Nullable<Decimal>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Decimal) },
            { typeof(Double), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Double) },
            { typeof(Nullable<Double>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Double) },
            { typeof(Guid), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Guid) },
            { typeof(Nullable<Guid>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Guid) },
            { typeof(Int16), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int16) },
            { typeof(Nullable<Int16>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int16) },
            { typeof(Int32), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int32) },
            { typeof(Nullable<Int32>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int32) },
            { typeof(Int64), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int64) },
            { typeof(Nullable<Int64>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int64) },
            { typeof(SByte), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.SByte) },
            { typeof(Nullable<SByte>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.SByte) },
            { typeof(Single), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Single) },
            { typeof(Nullable<Single>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Single) },
            { typeof(Byte[]), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Binary)  },
            { typeof(System.IO.Stream), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Stream)  },
            { typeof(Microsoft.Spatial.Geography), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Geography) },
            { typeof(Microsoft.Spatial.GeographyPoint), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeographyPoint) },
            { typeof(Microsoft.Spatial.GeographyLineString), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeographyLineString) },
            { typeof(Microsoft.Spatial.GeographyPolygon), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeographyPolygon) },
            { typeof(Microsoft.Spatial.GeographyCollection), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeographyCollection) },
            { typeof(Microsoft.Spatial.GeographyMultiLineString), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeographyMultiLineString) },
            { typeof(Microsoft.Spatial.GeographyMultiPoint), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeographyMultiPoint) },
            { typeof(Microsoft.Spatial.GeographyMultiPolygon), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeographyMultiPolygon) },
            { typeof(Microsoft.Spatial.Geometry), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Geometry) },
            { typeof(Microsoft.Spatial.GeometryPoint), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeometryPoint) },
            { typeof(Microsoft.Spatial.GeometryLineString), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeometryLineString) },
            { typeof(Microsoft.Spatial.GeometryPolygon), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeometryPolygon) },
            { typeof(Microsoft.Spatial.GeometryCollection), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeometryCollection) },
            { typeof(Microsoft.Spatial.GeometryMultiLineString), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeometryMultiLineString) },
            { typeof(Microsoft.Spatial.GeometryMultiPoint), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeometryMultiPoint) },
            { typeof(Microsoft.Spatial.GeometryMultiPolygon), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.GeometryMultiPolygon) },
            { typeof(TimeSpan), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Duration) },
            { typeof(Nullable<TimeSpan>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Duration) },
            { typeof(DateTimeOffset), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.DateTimeOffset) },
            { typeof(Nullable<DateTimeOffset>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.DateTimeOffset) },
            { typeof(System.Xml.Linq.XElement), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.String) },
            { typeof(UInt16), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int32) },
            { typeof(Nullable<UInt16>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int32) },
            { typeof(UInt32), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int64) },
            { typeof(Nullable<UInt32>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int64) },
            { typeof(UInt64), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int64) },
            { typeof(Nullable<UInt64>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.Int64) },
            { typeof(char[]), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.String)  },
            { typeof(char), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.String) },
            { typeof(Nullable<char>), EdmCoreModel.Instance.GetPrimitiveType(EdmPrimitiveTypeKind.String) }
        };

        /// <summary>
        /// Returns the table's EDM primitive type for a CLR type, or null when it has no entry, in
        /// which case GetEdmType goes on to the collection and model lookups.
        /// </summary>
        private static IEdmPrimitiveType GetEdmPrimitiveTypeOrNull(Type clrType)
        {
            // Strips Nullable<T>, so int? is looked up as int; any other type passes through
            // unchanged.
            Type nonNullableType = Nullable.GetUnderlyingType(clrType) ?? clrType;
            if (nonNullableType.IsEnum)
            {
                // IEdmEnum is possible.. not supported yet.
                // there is a known issue of EDM Library, http://aspnetwebstack.codeplex.com/workitem/1404
                // Until the library support it, we have to use string as a workaround.
                nonNullableType = typeof(string);
            }

            IEdmPrimitiveType result;
            // TryGetValue gives null instead of throwing for unknown types, for example any class
            // that is not in the table.
            return _builtInTypesMapping.TryGetValue(nonNullableType, out result) ? result : null;
        }

        /// <summary>
        /// Primitives are checked before the enumerable test, so a type in the table, such as
        /// string or byte[], always resolves as a primitive whatever interfaces it implements.
        /// </summary>
        private static IEdmType GetEdmType(this IEdmModel edmModel, Type clrType)
        {
            IEdmPrimitiveType primitiveType = GetEdmPrimitiveTypeOrNull(clrType);
            if (primitiveType != null)
            {
                return primitiveType;
            }

            Type enumerableElementType = TypeSystem.GetIEnumerableElementType(clrType);
            // A collection type is built only when the element type itself resolves; otherwise
            // control falls through to the name lookup.
            if (enumerableElementType != null)
            {
                // Recursive: the element type is resolved through GetEdmTypeReference, so its
                // nullability and any nested collection follow the same rules.
                IEdmTypeReference elementType = GetEdmTypeReference(edmModel, enumerableElementType);
                if (elementType != null)
                {
                    return new EdmCollectionType(elementType);
                }
            }

            // Only the simple CLR Name is used, so CLR types with the same Name in different
            // namespaces map to the same model type. The result is null when the model declares no
            // such type.
            return edmModel.FindType("Orchard.OData." + clrType.Name);
        }

        /// <summary>
        /// Returns null when the type cannot be resolved, so callers must handle null.
        /// </summary>
        internal static IEdmTypeReference GetEdmTypeReference(this IEdmModel edmModel, Type clrType)
        {
            IEdmType edmType = edmModel.GetEdmType(clrType);
            if (edmType == null)
            {
                return null;
            }

            // Reference types are always nullable, and value types only when they are Nullable<T>:
            // int gives false, int? gives true, string gives true.
            bool isNullable = clrType.IsValueType ? Nullable.GetUnderlyingType(clrType) != null : true;

            switch (edmType.TypeKind)
            {
                case EdmTypeKind.Collection:
                    // Collection references are built without the computed nullability.
                    return new EdmCollectionTypeReference(edmType as IEdmCollectionType);
                case EdmTypeKind.Complex:
                    return new EdmComplexTypeReference(edmType as IEdmComplexType, isNullable);
                case EdmTypeKind.Entity:
                    return new EdmEntityTypeReference(edmType as IEdmEntityType, isNullable);
                case EdmTypeKind.EntityReference:
                    return new EdmEntityReferenceTypeReference(edmType as IEdmEntityReferenceType, isNullable);
                case EdmTypeKind.Enum:
                    return new EdmEnumTypeReference(edmType as IEdmEnumType, isNullable);
                case EdmTypeKind.Primitive:
                    // Uses the core model's primitive reference for the kind with the computed
                    // nullability; for example, long? gives a nullable Int64 reference.
                    return EdmCoreModel.Instance.GetPrimitive((edmType as IEdmPrimitiveType).PrimitiveKind, isNullable);
                case EdmTypeKind.None: // fall-through
                default:
                    // Any kind the switch does not list, None included, throws instead of
                    // returning null.
                    throw new NotSupportedException(string.Format("{0} is not an supported edm type.", edmType.ToTraceString()));
            }
        }

        /// <summary>
        /// Copies the collection into a dictionary and drops keys whose value is null or empty. A
        /// key with several values keeps the comma-joined string that the NameValueCollection
        /// indexer returns.
        /// </summary>
        internal static Dictionary<string, string> ToDictionary(this NameValueCollection nameValueCollection)
        {
            return nameValueCollection.AllKeys.Select(k => new { Key = k, Value = nameValueCollection[k] })
                                       .Where(kvp => !String.IsNullOrEmpty(kvp.Value))
                                       .ToDictionary(p => p.Key, p => p.Value);
        }


        /// <remarks>
        /// The returned URI is sometimes used as the base URI for relative URI resolution and sometimes as the actual service location.
        /// As a base URI, http://host/odata/ is okay. Http://host/odata/ also works relatively well as the actual service location
        /// since all data URIs will start with the service root, e.g. http://host/odata/Products(1).
        /// </remarks>
        internal static Uri ODataRootService(this HttpRequest httpRequest)
        {
            string[] fragments = httpRequest.Url.AbsoluteUri.Split("/".ToArray());
            // Keeps segments up to, but not including, the first one that starts with "odata",
            // ignoring case; in the example that leaves "http:", "", "host", "app". If no segment
            // matches, every segment is kept.
            IEnumerable<string> relevantFragments = fragments.TakeWhile(fragment => !fragment.ToLower().StartsWith("odata"));
            string prefix = String.Join("/", relevantFragments);
            return new Uri(prefix + "/odata");
        }

        /// <summary>
        /// Builds a writer for one response with the given status, content type and model.
        /// </summary>
        internal static ODataMessageWriter GetODataMessageWriter(this HttpContext httpContext,
            HttpStatusCode statusCode, string contentTypeHeader, IEdmModel edmModel)
        {
            HttpRequest httpRequest = httpContext.Request;
            var httpResponse = httpContext.Response;
            
            // The header is added before the next step copies the headers into the response
            // message; otherwise the OData writer would not see the content type.
            httpResponse.Headers.Add("Content-Type", contentTypeHeader);

            // The headers are copied through ToDictionary, so headers with empty values are left
            // out. The output stream is handed over as a delegate and read only when the writer
            // asks for it.
            var responseMessage = new Microsoft.OData.Client.HttpWebResponseMessage(
                httpResponse.Headers.ToDictionary(),
                (int)statusCode,
                () => httpResponse.OutputStream
            );

            // The service root comes from the request URL, so URIs the writer produces are based
            // on the ".../odata" root.
            var odataMessageWriterSettings = new ODataMessageWriterSettings()
            {
                ODataUri = new ODataUri()
                {
                    ServiceRoot = httpRequest.ODataRootService()
                }
            };

            // ODataMessageWriter is disposable, and the caller must dispose it once writing is
            // done.
            return new ODataMessageWriter(responseMessage, odataMessageWriterSettings, edmModel);
        }

        /// <summary>
        /// Converts a value into the CLR form that matches the EDM kind in the table. Null gives
        /// null, and values with no special case are returned as they are.
        /// </summary>
        internal static object ConvertUnsupportedPrimitives(this object value)
        {
            if (value == null)
            {
                return null;
            }

            // An enum's type code is that of its underlying type, so enums skip this switch: one
            // based on UInt16, UInt32 or UInt64 reaches the enum branch below, as the model's
            // String declares.
            var valueType = value.GetType();
            switch (valueType.IsEnum ? TypeCode.Object : Type.GetTypeCode(valueType))
            {
                case TypeCode.Char:
                    // IEdm does not support char primitive type.
                    // There could be char -> string conversion, let's try it before throwing an exception.
                    return new String((char)value, 1);

                case TypeCode.UInt16:
                    // Widening is lossless: (ushort)65535 becomes int 65535.
                    return (Int32)(UInt16)value;

                case TypeCode.UInt32:
                    // Widening is lossless: uint.MaxValue, 4294967295, fits in a long.
                    return (Int64)(UInt32)value;

                case TypeCode.UInt64:
                    // Edm doesn't support unsigned long. An overflow exception is thrown
                    // if the value is larger than long.MaxValue.
                    return checked((Int64)(UInt64)value);

                case TypeCode.DateTime:
                    DateTime dt = (DateTime)value;
                    // Zone used for all DateTime conversions, taken from TimeZoneInfoHelper.
                    TimeZoneInfo timeZoneInfo = System.Web.OData.TimeZoneInfoHelper.TimeZone;
                    // Example with the zone at +02:00: a Utc 10:00 gives 12:00+02:00, and a Local
                    // value is first converted to UTC and then follows the same path.
                    if (dt.Kind == DateTimeKind.Utc || dt.Kind == DateTimeKind.Local)
                    {
                        // Utc and Local values are first brought to UTC, then shown at the zone's
                        // offset in force at that moment, daylight saving included.
                        return new DateTimeOffset(dt.ToUniversalTime()).ToOffset(timeZoneInfo.GetUtcOffset(dt.ToUniversalTime()));
                    }

                    // Unspecified values are read as wall-clock time in the configured zone, using
                    // the offset in force at that moment, and are shown at that offset.
                    DateTimeOffset dtOffset = new DateTimeOffset(dt, timeZoneInfo.GetUtcOffset(dt));
                    // Example with the zone at +02:00: an Unspecified 10:00 is taken as
                    // 10:00+02:00 and returned as 10:00+02:00, which is the same instant as 08:00
                    // UTC.
                    return dtOffset.ToUniversalTime().ToOffset(timeZoneInfo.GetUtcOffset(dtOffset));

                default:
                    break;
            }

            // Uses Enum.ToString, so DayOfWeek.Monday gives "Monday", a flag combination gives
            // comma-separated names, and a value with no name gives its number as text.
            if (valueType.IsEnum)
            {
                return value.ToString();
            }

            if (valueType == typeof(Char[]))
            {
                // Gives a string of the same characters; an empty array gives "".
                return new String(value as Char[]);
            }

            if (valueType == typeof(System.Xml.Linq.XElement))
            {
                // Gives the element's XML markup as text, matching the String kind in the table.
                return ((System.Xml.Linq.XElement)value).ToString();
            }

            if (valueType == typeof(Binary))
            {
                // System.Data.Linq.Binary has no table entry, so it is returned as its byte array,
                // which matches the Binary kind.
                return ((Binary)value).ToArray();
            }

            // Everything else passes through, including types that already have a table entry.
            return value;
        }
    }
}
