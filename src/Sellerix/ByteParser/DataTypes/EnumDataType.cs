/*
 * Reads and writes enum values of T as their raw bytes. The byte width of T picks the byte, short,
 * int or long data type from BaseLibrary, and Unsafe.As reinterprets the enum in place as that
 * integer, or the integer as the enum, with no numeric conversion. Other widths fall back to the
 * data type BaseLibrary returns for the enum's underlying type, found by reflection on each call.
 * Text input goes through the ParseToEnum extension.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Sellerix.ByteParser.Attributes;
using Sellerix.ByteParser.DataTypes.Simple;
using Sellerix.Extensions;

namespace Sellerix.ByteParser.DataTypes
{
    /// <summary>
    /// Класс для сериализации енумов
    /// </summary>
    /// <typeparam name="T">Енум</typeparam>
    [Preserve]
    public class EnumDataType<T> : BaseDataType<T> where T :  struct, Enum
    {
        /// <inheritdoc />
        public override T DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => (byte) Unsafe.SizeOf<T>();

        /// <inheritdoc />
        public override T CustomParse(string value)
        {
            return value.ParseToEnum<T>();
        }

        /// <inheritdoc />
        protected override T Read(BinaryReader reader)
        {
            // Unsafe.SizeOf<T> is the width of the underlying integer, so an enum backed by uint
            // takes the int branch and one backed by sbyte the byte branch. The bit pattern
            // survives either way: uint 4000000000 goes through as the four bytes of int
            // -294967296.
            switch (Unsafe.SizeOf<T>())
            {
                case 1:
                    var b = BaseLibrary.Byte.ReadData(reader);
                    return Unsafe.As<byte, T>(ref b);
                case 2:
                    var s = BaseLibrary.Short.ReadData(reader);
                    return Unsafe.As<short, T>(ref s);
                case 4:
                    var i = BaseLibrary.Int.ReadData(reader);
                    return Unsafe.As<int, T>(ref i);
                case 8:
                    var l = BaseLibrary.Long.ReadData(reader);
                    return Unsafe.As<long, T>(ref l);
                default:
                    // The fallback reads through the object-based data type of the underlying type
                    // and unboxes the boxed result to T.
                    return (T)BaseLibrary.GetValue(Enum.GetUnderlyingType(typeof(T))).ToObject(reader);
            }
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, T data)
        {
            // Uses the same width switch as Read, so for a given T the number of bytes written
            // always equals the number Read consumes.
            switch (Unsafe.SizeOf<T>())
            {
                case 1:
                    BaseLibrary.Byte.WriteData(writer, Unsafe.As<T, byte>(ref data));
                    break;
                case 2:
                    BaseLibrary.Short.WriteData(writer, Unsafe.As<T, short>(ref data));
                    break;
                case 4:
                    BaseLibrary.Int.WriteData(writer, Unsafe.As<T, int>(ref data));
                    break;
                case 8:
                    BaseLibrary.Long.WriteData(writer, Unsafe.As<T, long>(ref data));
                    break;
                default:
                    BaseLibrary.GetValue(Enum.GetUnderlyingType(typeof(T))).ToByteArray(writer, data);
                    break;
            }
        }
    }
}
