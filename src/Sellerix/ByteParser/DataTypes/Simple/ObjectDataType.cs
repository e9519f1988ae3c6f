/*
 * Serializes a value of declared type T together with its runtime type, so a field typed as a base
 * class or interface can hold any assignable object. WriteData records the assembly short name and
 * the full type name as two strings, then hands the value to BaseLibrary's data type for that
 * runtime type. Read resolves those names back to a Type, falling back to names registered in
 * BaseLibrary, and reads the value with that type's data type. Text goes through the JSON
 * Serializer instead.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.Extensions.Logging;
using Sellerix.Json;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    public class ObjectDataType<T> : BaseDataType<T>
    {
        private StringDataType? _typeDataType;

        /// <summary>
        /// Counts only the two strings of the type header, not the value that follows it.
        /// </summary>
        public override byte Size => (byte)(TypeDataType.Size * 2);

        public override T DefaultObject
        {
            [return: NotNull]
            get;
        } = default!;

        private StringDataType TypeDataType
        {
            get
            {
                if (_typeDataType == null)
                {
                    _typeDataType = BaseLibrary.String;
                }

                return _typeDataType;
            }
        }

        [return: NotNull]
        protected override T Read(BinaryReader reader)
        {
            // The assembly name comes first and the type name second, mirroring WriteData.
            var assemblyName = TypeDataType.ReadData(reader);
            var typeFullName = TypeDataType.ReadData(reader);
            // Empty names stand for a null value.
            if (typeFullName.Length == 0) return DefaultObject;
            // Rebuilds an assembly-qualified name of the form "N.Item, Lib" for Type.GetType.
            var fullName = typeFullName + ", " + assemblyName;
            var t = Type.GetType(fullName);
            if (t == null)
            {
                // Names that Type.GetType cannot resolve are looked up in BaseLibrary's map of
                // registered old-to-new type names.
                if (!BaseLibrary.TryGetRegisteredType(fullName, out t))
                {
                    InternalLog.Logger?.LogError("Cannot get type by typeFullName='{0}', assemblyName='{1}'. Please register old -> new type in BaseLibrary with method RegisterTypeName", typeFullName, assemblyName);

                    return DefaultObject;
                }
            }

            // A type that resolves but cannot be assigned to T is rejected, which keeps the cast
            // below valid. Its value is still read, so the reader stays in step.
            if (!typeof(T).IsAssignableFrom(t))
            {
                InternalLog.Logger?.LogError("Type '{0}' is not assignable to '{1}'", t.AssemblyQualifiedName, typeof(T).FullName);

                GetDataType(t).ToObject(reader);
                return DefaultObject;
            }

            // The data type is chosen by the stored runtime type, not by T.
            var baseDataType = GetDataType(t);

            return (T)baseDataType.ToObject(reader);
        }


        private static BaseDataType GetDataType(Type type)
        {
            return BaseLibrary.GetValue(type);
        }

        public override void WriteData(BinaryWriter writer, T data)
        {
            if (data == null)
            {
                // A null value is written as two empty names, which Read gives back as the default.
                TypeDataType.WriteData(writer, string.Empty);
                TypeDataType.WriteData(writer, string.Empty);
                return;
            }

            // The runtime type is recorded, not T, so a derived object written through
            // ObjectDataType<Base> is read back as the derived type.
            var type = data.GetType();
            // Assembly short name first, full type name second: the order Read expects.
            TypeDataType.WriteData(writer, type.Assembly.GetName().Name!);
            TypeDataType.WriteData(writer, type.FullName!);
            
            var baseDataType = GetDataType(type);
            baseDataType.ToByteArray(writer, data);
        }

        public override T CustomParse(string value)
        {
            // Text uses JSON in both directions and carries no type header, unlike the binary
            // form.
            return Serializer.Deserialize<T>(value);
        }

        public override string ToViewString(T data)
        {
            return Serializer.Serialize(data);
        }
    }
}
