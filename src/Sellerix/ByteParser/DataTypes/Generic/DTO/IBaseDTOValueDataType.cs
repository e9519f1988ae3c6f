/*
 * Binary and text format for DTOs that are structs. Every marked property must be required, so no
 * mask or size prefix is written: the properties are written back to back in CachedProperties
 * order and read back in that same order. Reading, default creation and parsing fill a boxed copy
 * of the struct and unbox it at the end. The text form joins the properties' view strings with
 * ToViewStringSeparator, and CustomParse splits the text on that separator.
 */
using System;
using System.Text;
using Sellerix.ByteParser.Attributes;
using Sellerix.Extensions;
using Sellerix.Types.Interfaces;

namespace Sellerix.ByteParser.DataTypes.Generic.DTO
{
    [Preserve]
    public class IBaseDTOValueDataType<T> : IBaseDTODataType<T>, IBaseDTOValueDataType
        where T : struct, IBaseDTO
    {
        private const string PropertySeparator = ",";

        public override T DefaultObject => CreateDefaultObject();

        public virtual string ToViewStringSeparator { get; } = ",";
        

        /// <summary>
        /// Throws at construction if the struct has no marked properties or any of them is not
        /// required, because the binary form has no way to mark a value as absent.
        /// </summary>
        public IBaseDTOValueDataType()
        {
            if (CachedProperties == null || CachedProperties.Length == 0)
                throw new Exception($"Struct by type: {Type.Name}, has not properties with DataMember attribute.");

            for (int i = 0; i < CachedProperties.Length; i++)
            {
                if (!CachedProperties[i].AttributeT.IsRequired)
                    throw new Exception($"Struct property {CachedProperties[i].PropertyName} must be required and must have a value.");
            }
        }
        
        protected override T Read(System.IO.BinaryReader reader)
        {
            // Boxing once lets SetValue update the same heap copy for every property; setting on
            // an unboxed T would change a temporary copy.
            object vResult = default(T);
            for (int i = 0; i < CachedProperties.Length; i++)
            {
                CachedProperty<System.Runtime.Serialization.DataMemberAttribute> field = CachedProperties[i];
                object vData = DataTypes[field.AttributeT.Order].ToObject(reader);
                field.SetValue(vResult, vData);
            }
            return (T)vResult;
        }
        
        public override void WriteData(System.IO.BinaryWriter writer, T data)
        {
            for (int i = 0; i < CachedProperties.Length; i++)
            {
                var field = CachedProperties[i];
                object value = field.GetValue(data);
                // Value-typed properties are always written; only a null reference property is
                // rejected.
                if (!field.PropertyTypeIsValueType && value == null)
                {
                    throw new Exception($"Property {field.PropertyName} is required and must have a value.");
                }


                DataTypes[field.AttributeT.Order].ToByteArray(writer, value);
            }
        }

        private T CreateDefaultObject()
        {
            // Reference-typed properties get their data type's default so they are not null;
            // value-typed ones keep their zero value.
            object vResult = default(T);
            for (int i = 0; i < CachedProperties.Length; i++)
            {
                CachedProperty<System.Runtime.Serialization.DataMemberAttribute> field = CachedProperties[i];
                if (field.PropertyType.IsValueType) continue;
                object vData = DataTypes[field.AttributeT.Order].GetDefaultObject;
                field.SetValue(vResult, vData);
            }
            return (T)vResult;
        }

        public override T CustomParse(string value)
        {
            object vResult = Activator.CreateInstance<T>();
            if (CachedProperties == null || CachedProperties.Length == 0)
                throw new Exception($"Struct by type: {Type.Name}, has not properties with DataMember attribute.");

            // View text is split on the separator and mapped to properties by position; empty
            // pieces are kept. Too few pieces throws IndexOutOfRangeException.
            string[] vSplit = value.Split(new[] { ToViewStringSeparator }, StringSplitOptions.None);

            for (int i = 0; i < CachedProperties.Length; i++)
            {
                CachedProperty field = CachedProperties[i];
                // Pieces map to properties by CachedProperties index, not by Order, and each piece
                // is parsed with its property type's data type.
                object vData = BaseLibrary.GetValue(field.PropertyType).Parse(vSplit[i]);
                field.SetValue(vResult, vData);
            }
            return (T)vResult;
        }

        /// <summary>
        /// With two properties holding 3 and 4 and the default separator, this gives "3,4", with no
        /// trailing separator.
        /// </summary>
        public override string ToViewString(T data)
        {
            if (CachedProperties == null || CachedProperties.Length == 0)
                throw new Exception($"Struct by type: {Type.Name}, has not properties with DataMember attribute.");

            StringBuilder vResult = new StringBuilder();

            for (int i = 0; i < CachedProperties.Length; i++)
            {
                CachedProperty field = CachedProperties[i];
                object eItem = field.GetValue(data);
                vResult.Append(BaseLibrary.GetValue(field.PropertyType).ToViewString(eItem));
                if (i < CachedProperties.Length - 1) vResult.Append(ToViewStringSeparator);
            }
            return vResult.ToString();
        }
    }
}
