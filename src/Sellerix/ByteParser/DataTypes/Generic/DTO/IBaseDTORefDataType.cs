/*
 * Binary and JSON format for DTOs that are classes. Writing emits a presence mask over the cached
 * properties, then a size prefix, then the present values in Order sequence. Those values are
 * built in a separate buffer so their length is known before they are written. Reading takes the
 * mask and the size, reads each present property, then moves to the end of the declared size.
 * Optional properties that are null or hold their type's default are left out of the payload.
 * Per-type default checkers are cached once per property type.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.Extensions.Logging;
using Sellerix.ByteParser.Attributes;
using Sellerix.ByteParser.Pools;
using Sellerix.Extensions;
using Sellerix.Types.Interfaces;

namespace Sellerix.ByteParser.DataTypes.Generic.DTO
{
    [Preserve]
    public class IBaseDTORefDataType<T> : IBaseDTODataType<T>
        where T : class, IBaseDTO
    {
        public override T DefaultObject => CreateDefaultObject();

        /// <summary>
        /// A static field of a generic class, so there is one dictionary for each closed T, shared
        /// by every instance of that T and keyed by property type.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Func<object, bool>> DefaultCheck = new ConcurrentDictionary<Type, Func<object, bool>>();
        
        private static Func<object, bool> CreateDefaultChecker(Type targetType)
        {
            // Non-nullable value types get their type's Equals(object) bound to a boxed default
            // instance, so for int the checker returns true only for 0. Reference and Nullable
            // types are checked against null.
            if (targetType.IsValueType && System.Nullable.GetUnderlyingType(targetType) == null)
            {
                object vDefaultInstance = Activator.CreateInstance(targetType);
                return (Func<object, bool>)targetType
                    .GetMethod(nameof(object.Equals), new[] { typeof(object) })
                    .CreateDelegate(typeof(Func<object, bool>), vDefaultInstance);
            }

            return (obj => obj == null);
        }

        /// <summary>
        /// One checker per CachedProperties index, matching the mask positions used in WriteData.
        /// </summary>
        private Func<object, bool>[] LocalDefaultChecks { get; }

        public IBaseDTORefDataType()
        {
            LocalDefaultChecks = new Func<object, bool>[CachedProperties.Length];
            for (int i = 0; i < CachedProperties.Length; i++)
            {
                LocalDefaultChecks[i] = DefaultCheck.GetOrAdd(CachedProperties[i].PropertyType, CreateDefaultChecker);
            }
        }

        protected override T Read(BinaryReader reader)
        {
            // GetUninitializedObject runs no constructor or field initializer, so properties left
            // unset stay null or zero.
            T vResult = (T)FormatterServices.GetUninitializedObject(typeof(T));
            if (CachedProperties == null || CachedProperties.Length == 0) return vResult;
            Span<bool> vDataTypesMask = stackalloc bool[CachedProperties.Length];
            DataTypeMask.ReadMask(reader, vDataTypesMask);
            int vDataSize = DataTypesSize.ReadSize(reader);
            Stream vBaseStream = reader.BaseStream;
            long vBeginPos = vBaseStream.Position;

            for (int i = 0; i < CachedProperties.Length; i++)
            {
                if (i >= vDataTypesMask.Length || !vDataTypesMask[i])
                {
                    // A property absent from the mask is only an error when it is marked required;
                    // otherwise it keeps its zero value.
                    if (CachedProperties[i].AttributeT.IsRequired)
                    {
                        throw new Exception($"Type: '{Type.Name}', property: '{CachedProperties[i].PropertyName}' must have a value.");
                    }
                    continue;
                }
                object vData = DataTypes[CachedProperties[i].AttributeT.Order].ToObject(reader);
                CachedProperties[i].SetValue(vResult, vData);
            }

            // Leftover bytes are skipped: begin 100, size 20, ending at 112 sets Position to 120.
            // Reading past the size is only logged and the position is not moved back.
            long vEndPos = vBaseStream.Position;
            if (vEndPos > vBeginPos + vDataSize)
            {
                InternalLog.Logger?.LogError("'{0} Read(BinaryReader reader)': 'BinaryReader reader' read more data than the size of data type", Type);
            }
            if (vEndPos < vBeginPos + vDataSize)
            {
                vBaseStream.Position = vBeginPos + vDataSize;
            }
            return vResult;
        }

        public override void WriteData(BinaryWriter writer, T data)
        {
            // A null object writes no bytes at all, not even a mask.
            if (data == null) return;
            if (CachedProperties == null || CachedProperties.Length == 0)
            {
                DataTypeMask.WriteMask(writer, null);
                return;
            }

            bool[] vDataTypesMask = new bool[CachedProperties.Length];
            // Indexed by Order like DataTypes; slots for omitted or unused Orders stay null and
            // the write loop below skips them.
            object[] vData = new object[DataTypes.Length];

            for (int i = 0; i < CachedProperties.Length; i++)
            {
                var field = CachedProperties[i];
                object value = field.GetValue(data);
                if (field.PropertyTypeIsValueType)
                {
                    // Optional value-type properties that equal their default are left out, while
                    // required ones are always written, even when they hold the default.
                    if (!field.AttributeT.IsRequired && LocalDefaultChecks[i](value))
                    {
                        vDataTypesMask[i] = false;
                        continue;
                    }
                }
                else if (value == null)
                {
                    // A null reference is written only as an absent mask bit; if the property is
                    // required, an exception is thrown instead.
                    if (field.AttributeT.IsRequired)
                        throw new Exception($"Type: '{Type.Name}', property: '{field.PropertyName}' is required and must have a value.");
                    vDataTypesMask[i] = false;
                    continue;
                }

                vDataTypesMask[i] = true;
                vData[field.AttributeT.Order] = value;
            }

            DataTypeMask.WriteMask(writer, vDataTypesMask);

            Action<BinaryWriter, (BaseDataType[] vDataTypes, object[] vData)> writeStream = (binaryWriter, state) =>
            {
                var (vDataTypes, vItems) = state;
                for (int i = 0; i < vItems.Length; i++)
                {
                    object vObj = vItems[i];
                    if (vObj == null) continue;
                    vDataTypes[i].ToByteArray(binaryWriter, vObj);
                }
            };

            // The payload goes to its own byte array so that its length can be written before it;
            // Read relies on that length to skip unread bytes.
            byte[] vDataArray = BinaryStreamHelper.Write((DataTypes, vData), writeStream);

            DataTypesSize.WriteSize(writer, vDataArray.Length);
            writer.Write(vDataArray);
        }

        private T CreateDefaultObject()
        {
            // Only required reference-typed properties get their data type's default; value-typed
            // and optional properties stay zero or null.
            T vResult = (T)FormatterServices.GetUninitializedObject(typeof(T));
            if (CachedProperties == null || CachedProperties.Length == 0) return vResult;
            for (int i = 0; i < CachedProperties.Length; i++)
            {
                CachedProperty<System.Runtime.Serialization.DataMemberAttribute> field = CachedProperties[i];
                if (field.PropertyType.IsValueType || !field.AttributeT.IsRequired)
                    continue;
                object vData = DataTypes[field.AttributeT.Order].GetDefaultObject;
                field.SetValue(vResult, vData);
            }
            return vResult;
        }

        public override T CustomParse(string value)
        {
            // The text forms use JSON, not the binary layout.
            return Sellerix.Json.Serializer.Deserialize<T>(value);
        }

        public override string ToViewString(T data)
        {
            return Sellerix.Json.Serializer.Serialize(data);
        }
    }
}
