/*
 * Reads and writes a single byte. Through ICollectionCount, it also serves as a one-byte count
 * field with a maximum of 255.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации byte
    /// </summary>
    public sealed class ByteDataType : ValueDataType<byte>, ICollectionCount
    {
        /// <inheritdoc />
        public override byte Size => 1;

        /// <inheritdoc />
        protected override byte Read(BinaryReader reader)
        {
            return reader.ReadByte();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, byte data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override byte CustomParse(string value)
        {
            return byte.Parse(value);
        }

        /// <inheritdoc />
        public void Write(BinaryWriter writer, int value)
        {
            // In an unchecked context, the cast keeps only the low eight bits, so 256 is written
            // as 0; MaxValue gives the limit to stay within.
            WriteData(writer, (byte) value);
        }

        /// <summary>
        /// Widens the byte to int, so results run from 0 to 255.
        /// </summary>
        public int ReadNumber(BinaryReader reader)
        {
            return Read(reader);
        }

        /// <inheritdoc />
        public int MaxValue { get; } = byte.MaxValue;
    }
}
