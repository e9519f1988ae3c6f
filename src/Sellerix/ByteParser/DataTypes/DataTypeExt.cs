/*
 * Extension methods that look up the registered data type for a Type or a generic T through
 * BaseLibrary and use it to turn values into bytes or display strings and to turn bytes back into
 * values. Byte-array overloads rent a pooled stream through BinaryStreamHelper. The BinaryWriter
 * and BinaryReader overloads work on the caller's stream, so several values can be written or read
 * one after another. Null or empty input bytes yield the type's default object without any read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Sellerix.ByteParser.Pools;

namespace Sellerix.ByteParser.DataTypes
{
    public static class DataTypeExt
    {
        public static byte[] ToBytes(this object data, Type type)
        {
            // Data and type travel as the state tuple, and the lambda writes them through the
            // stream overload below.
            return BinaryStreamHelper.Write((data, type), (writer, stateData) => { stateData.data.ToBytes(stateData.type, writer); });
        }

        public static void ToBytes(this object data, Type type, BinaryWriter writer)
        {
            BaseLibrary.GetValue(type).ToByteArray(writer, data);
        }

        public static byte[] ToBytes<T>(this T data)
        {
            // The data type comes from the static T, not from the runtime type of data, so a
            // derived object is written as its declared type.
            return BinaryStreamHelper.Write(data, (writer, stateData) => { stateData.ToBytes(writer); });
        }

        public static void ToBytes<T>(this T data, BinaryWriter writer)
        {
            BaseLibrary.GetValue<T>().WriteData(writer, data);
        }

        public static byte[] ToBytes<TR, T>(this T data, TR dataType) where TR : BaseDataType<T>
        {
            // Uses the data type given by the caller in place of a BaseLibrary lookup.
            return BinaryStreamHelper.Write((data, dataType), (writer, state) => state.dataType.WriteData(writer, state.data));
        }

        public static string ToViewString(this object? data, Type type)
        {
            return BaseLibrary.GetValue(type).ToViewString(data);
        }

        public static string ToViewString<T>(this T? data)
        {
            return BaseLibrary.GetValue<T>().ToViewString(data);
        }

        public static string ToEditString(this object? data, Type type)
        {
            return BaseLibrary.GetValue(type).ToEditString(data);
        }

        public static string ToEditString<T>(this T? data)
        {
            return BaseLibrary.GetValue<T>().ToEditString(data);
        }

        [return: NotNull]
        public static T ToDataType<T>(this BinaryReader reader)
        {
            return BaseLibrary.GetValue<T>().ReadData(reader);
        }

        [return: NotNull]
        public static T ToDataType<T>(this byte[]? bytes)
        {
            var dataType = BaseLibrary.GetValue<T>();
            return bytes.ToDataType<BaseDataType<T>, T>(dataType);
        }

        [return: NotNull]
        public static T ToDataType<TR, T>(this byte[]? bytes, TR dataType) where TR : BaseDataType<T>
        {
            // Null or empty bytes skip the pooled stream and return the default object.
            if (bytes == null || bytes.Length == 0)
                return (T) dataType.GetDefaultObject;
            return BinaryStreamHelper.Read(bytes, dataType, (reader, dataTypeLocal) => dataTypeLocal.ReadData(reader));
        }

        /// <summary>
        /// Reads one value starting at offset and returns the index just past it in bytes; e.g.
        /// offset 3 and a 4-byte value give position 7, where the next value starts.
        /// </summary>
        public static (T value, long position) ToDataTypeAndPosition<T>(this byte[]? bytes, int offset)
        {
            var dataType = BaseLibrary.GetValue<T>();
            return bytes.ToDataTypeAndPosition<BaseDataType<T>, T>(dataType, offset);
        }

        public static (T value, long position) ToDataTypeAndPosition<TR, T>(this byte[]? bytes, TR dataType, int offset) where TR : BaseDataType<T>
        {
            // Null or empty bytes return the default object with position 0.
            if (bytes == null || bytes.Length == 0)
                return ((T) dataType.GetDefaultObject, 0);
            return BinaryStreamHelper.Read<T>(bytes, dataType.ReadData, offset);
        }

        /// <summary>
        /// Non-generic counterpart resolved from a runtime Type; it returns the value boxed.
        /// </summary>
        public static object ToDataType(this byte[]? bytes, Type type)
        {
            var dataType = BaseLibrary.GetValue(type);
            if (bytes == null || bytes.Length == 0)
                return dataType.GetDefaultObject;
            return BinaryStreamHelper.Read(bytes, dataType, (reader, dataTypeLocal) => dataTypeLocal.ToObject(reader));
        }
    }
}
