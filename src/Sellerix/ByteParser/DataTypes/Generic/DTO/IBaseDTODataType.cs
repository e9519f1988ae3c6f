/*
 * Base for the binary data types of DTOs. On construction it collects the properties marked with
 * DataMemberAttribute and looks up a data type for each property's type. It stores those data
 * types by the property's Order, and subclasses use that Order to read and write each value.
 * Change detection compares objects with IBaseDTOEquals.
 */
using System;
using System.Linq;
using Sellerix.ByteParser.Extensions;
using Sellerix.Extensions;
using Sellerix.Types.Interfaces;

namespace Sellerix.ByteParser.DataTypes.Generic.DTO
{
    public abstract class IBaseDTODataType<T> : BaseDataType<T>, IBaseDTODataType
        where T : IBaseDTO
    {
        protected readonly BaseDataType[] DataTypes;
        protected readonly Type Type;
        protected readonly CachedProperty<System.Runtime.Serialization.DataMemberAttribute>[] CachedProperties;

        public override byte Size => 0;

        public byte PropertiesCount { get; }

        protected IBaseDTODataType()
        {
            Type = typeof(T);
            CachedProperties = IBaseDTOExt.GetCachedPropertiesByDataMemberAttribute(Type);
            if (CachedProperties.Length == 0)
            {
                DataTypes = new BaseDataType[0];
                return;
            }
            // The array is sized by the largest Order, not by the property count, so Orders 0, 2
            // and 5 give six slots with 1, 3 and 4 left null.
            DataTypes = new BaseDataType[
                CachedProperties.Max(x => x.AttributeT.Order) + 1
            ];
            foreach (var cachedProperty in CachedProperties)
            {
                DataTypes[cachedProperty.AttributeT.Order] = BaseLibrary.GetValue(cachedProperty.PropertyType);
            }
            // Set only on this path, so a type with no marked properties keeps 0.
            PropertiesCount = (byte)CachedProperties.Length;
        }

        public sealed override bool IsObjectsChanged(T oldObj, T newObj) => !oldObj.IBaseDTOEquals(newObj);
        public override string ToEditString(T data) => ToViewString(data);
    }
}
