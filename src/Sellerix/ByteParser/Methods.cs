/*
 * Converts whole rows of values to and from bytes using a list of data types that gives, in order,
 * the type of each value. It also holds BinaryFormatter helpers and a helper that copies
 * properties into a new object. Reading walks the list over one pooled reader, so each type starts
 * where the previous one stopped, and writing does the same over one pooled writer. Text input is
 * parsed position by position before it is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Sellerix.ByteParser.DataTypes;
using Sellerix.ByteParser.Pools;
using Sellerix.Types.Interfaces;

namespace Sellerix.ByteParser
{
    public static class Methods
    {
        public static object[] ToObjects(IList<BaseDataType> description, byte[] bytes)
        {
            // A null array counts as empty; with no types and no bytes the result is empty and no
            // pool is touched.
            bytes ??= Array.Empty<byte>();
            if (description.Count == 0 && bytes.Length == 0) return Array.Empty<object>();

            Func<BinaryReader, IList<BaseDataType>, object[]> action = (reader, descriptionLocal) =>
            {
                // The result has one slot per data type however many bytes remain.
                var objects = new object[descriptionLocal.Count];

                for (int i = 0; i < descriptionLocal.Count; i++)
                {
                    objects[i] = ToObject(descriptionLocal[i], reader);
                }

                return objects;
            };
            return BinaryStreamHelper.Read(bytes, description, action);
        }

        public static object ToObject(this Type type, BinaryReader reader)
        {
            return ToObject(BaseLibrary.GetValue(type), reader);
        }

        /// <summary>
        /// An EndOfStreamException from the data type becomes its default object; other exceptions
        /// propagate.
        /// </summary>
        private static object ToObject(BaseDataType dataType, BinaryReader reader)
        {
            try
            {
                return dataType.ToObject(reader);
            }
            catch (EndOfStreamException)
            {
                return dataType.GetDefaultObject;
            }
        }

        public static byte[] ToByteArray(IList<BaseDataType> description, string?[] data, out object?[] objData)
        {
            objData = new object[data.Length];
            for (var i = 0; i < data.Length; i++)
            {
                // Parses each string with the data type at the same index, and a null result from
                // Parse is replaced by that type's default object.
                objData[i] = description[i].Parse(data[i]) ?? description[i].GetDefaultObject;
            }

            return ToByteArray(description, objData);
        }

        public static byte[] ToByteArray(IList<BaseDataType> description, object[] data)
        {
            Action<BinaryWriter, (IList<BaseDataType>, object[])> action = (writer, state) =>
            {
                (var descriptionLocal, var dataLocal) = state;
                for (int i = 0; i < descriptionLocal.Count; i++)
                {
                    try
                    {
                        // A failure is rethrown with the full type list, the failing index and its
                        // value, and the original exception is kept as the inner exception.
                        descriptionLocal[i].ToByteArray(writer, dataLocal[i]);
                    }
                    catch (Exception e)
                    {
                        var strDescription = new StringBuilder();
                        foreach (var dataType in descriptionLocal)
                        {
                            strDescription.AppendFormat("{0}, ", dataType);
                        }

                        throw new Exception(
                            $"DataTypes[{strDescription}], description[{i}]={descriptionLocal[i]}, data[{i}]={dataLocal[i]}", e);
                    }
                }
            };

            return BinaryStreamHelper.Write((description, data), action);
        }

        [return: System.Diagnostics.CodeAnalysis.NotNullIfNotNull("o")]
        public static byte[]? ObjectToByteArray(object? o)
        {
            // Null maps to null, as NotNullIfNotNull declares.
            if (o == null)
                return null;

            using var ms = new MemoryStream();
            var bf = new BinaryFormatter();
            // BinaryFormatter needs o to be a serializable type, and its output can only be read
            // back through BinaryFormatter, as ByteArrayToObject does.
            bf.Serialize(ms, o);
            return ms.ToArray();
        }

        public static T ByteArrayToObject<T>(byte[] bytes) where T : new()
        {
            // Null or empty bytes give a new T and nothing is deserialized.
            if (bytes == null || bytes.Length == 0) return new T();
            using var ms = new MemoryStream(bytes);
            var bf = new BinaryFormatter();
            return (T) bf.Deserialize(ms);
        }

        /// <summary>
        /// Builds a new T and copies each public property of TF whose name and type match a public
        /// settable non-indexer property on T; values are assigned as they are, so the copy is
        /// shallow.
        /// </summary>
        public static T Construct<TF, T>(TF Base) where T : TF, new()
        {
            var child = new T();

            foreach (var propBase in typeof(TF).GetProperties())
            {
                // Passing the type makes GetProperty match only a property of exactly that type,
                // so a same-named property of another type on T is skipped.
                var propChild = typeof(T).GetProperty(propBase.Name, propBase.PropertyType);
                if (propChild == null || propChild.GetSetMethod() == null) continue;
                if (propBase.GetIndexParameters().Length != 0 || propChild.GetIndexParameters().Length != 0) continue;
                propChild.SetValue(child, propBase.GetValue(Base, null), null);
            }

            return child;
        }
    }
}
