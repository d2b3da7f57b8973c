using System;
using System.Collections.Generic;
using System.Linq;

namespace Orchard.OData
{
    internal static class TypeSystem
    {
        /// <summary>
        /// The T of a type that is or implements IEnumerable&lt;T&gt;; null for any other type.
        /// </summary>
        internal static Type GetIEnumerableElementType(Type type)
        {
            var enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable == null ? null : enumerable.GetGenericArguments()[0];
        }
    }
}
