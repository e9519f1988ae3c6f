/*
 * Stores an int as four bytes. Through ICollectionCount, it also serves as a four-byte count field
 * with int.MaxValue as its limit.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации int
    /// </summary>
    public sealed class IntDataType : ValueDataType<int>, ICollectionCount
    {
        /// <inheritdoc />
        public override byte Size => 4;

        /// <inheritdoc />
        protected override int Read(BinaryReader reader)
        {
            return reader.ReadInt32();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, int data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override int CustomParse(string value)
        {
            // int.Parse uses the current culture and throws on empty, non-numeric or out-of-range
            // text.
            return int.Parse(value);
        }

        /// <inheritdoc />
        public void Write(BinaryWriter writer, int value)
        {
            WriteData(writer, value);
        }

        /// <inheritdoc />
        public int ReadNumber(BinaryReader reader)
        {
            // Returns the value unchanged, since the count type is already int.
            return Read(reader);
        }

        /// <inheritdoc />
        public int MaxValue { get; } = int.MaxValue;
    }
}
