/*
 * Stores a ushort as two bytes. Through ICollectionCount, it also serves as a two-byte count field
 * that allows counts up to 65535.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации ushort
    /// </summary>
    public sealed class UShortDataType : ValueDataType<ushort>, ICollectionCount
    {
        /// <inheritdoc />
        public override byte Size { get; } = 2;

        /// <inheritdoc />
        protected override ushort Read(BinaryReader reader)
        {
            return reader.ReadUInt16();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, ushort data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override ushort CustomParse(string value)
        {
            // ushort.Parse uses the current culture and throws OverflowException outside 0 to
            // 65535.
            return ushort.Parse(value);
        }

        /// <inheritdoc />
        public int MaxValue => ushort.MaxValue;

        /// <inheritdoc />
        public void Write(BinaryWriter writer, int value)
        {
            // In an unchecked context, the cast keeps the low 16 bits, so 65536 is written as 0
            // and -1 as 65535; MaxValue gives the limit to stay within.
            WriteData(writer, (ushort) value);
        }

        /// <inheritdoc />
        public int ReadNumber(BinaryReader reader)
        {
            // Widens to int, giving results from 0 to 65535.
            return Read(reader);
        }
    }
}
