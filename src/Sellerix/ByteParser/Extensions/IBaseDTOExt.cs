/*
 * Reflection-based equality, hashing and string form for IBaseDTO objects, driven by the
 * properties marked with DataMemberAttribute and sorted by Order. Equality compares each such
 * property through its registered data type's IsObjectsChanged. Hashing XORs the property hash
 * codes. ToString falls back to "{}" when formatting fails.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Extensions.Logging;
using Sellerix.ByteParser.DataTypes;
using Sellerix.Extensions;
using Sellerix.Types.Interfaces;

namespace Sellerix.ByteParser.Extensions
{
    public static class IBaseDTOExt
    {
        public static CachedProperty<DataMemberAttribute>[] GetCachedPropertiesByDataMemberAttribute(this Type type)
        {
            // Sorting by DataMemberAttribute.Order gives every caller the same property order.
            return type.GetCachedProperties<DataMemberAttribute>(list => list.OrderBy(x => x.AttributeT.Order).ToList());
        }

        public static bool IBaseDTOEquals(this IBaseDTO? @this, IBaseDTO? data)
        {
            // Two nulls are equal and one null is not; objects of different runtime types are
            // never equal, even when their properties match.
            if (data == null) return @this == null;
            if (@this == null) return false;
            if (@this.GetType() != data.GetType()) return false;

            var properties = data.GetType().GetCachedPropertiesByDataMemberAttribute();

            foreach (var cachedProperty in properties)
            {
                var type = cachedProperty.PropertyType;
                // The first property that its data type reports as changed ends the comparison
                // with false.
                if (BaseLibrary.GetValue(type).IsObjectsChanged(cachedProperty.GetValue(@this), cachedProperty.GetValue(data)))
                    return false;
            }

            return true;
        }

        public static int IBaseDTOGetHashCode(this IBaseDTO @this)
        {
            var properties = @this.GetType().GetCachedPropertiesByDataMemberAttribute();

            int hashCode = 0;
            foreach (var cachedProperty in properties)
            {
                var value = cachedProperty.GetValue(@this);
                // XOR makes the result independent of property order, and null values add 0.
                hashCode ^= value == null ? 0 : value.GetHashCode();
            }

            return hashCode;
        }

        public static string IBaseDTOToString(this IBaseDTO @this)
        {
            var type = @this.GetType();
            try
            {
                // Formats the whole object through the data type registered for its runtime type;
                // any exception is logged, if a logger is set, and replaced by "{}".
                return @this.ToViewString(type);
            }
            catch (Exception e)
            {
                InternalLog.Logger?.LogError("Exception ToViewString('{0}').\r\n{1}", type.Name, e);
            }

            return "{}";
        }
    }
}
