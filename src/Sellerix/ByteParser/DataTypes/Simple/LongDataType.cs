/*
 * Stores a long as eight bytes through BinaryReader and BinaryWriter.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации long
    /// </summary>
    public sealed class LongDataType : ValueDataType<long>
    {
        /// <inheritdoc />
        public override byte Size => 8;

        /// <inheritdoc />
        protected override long Read(BinaryReader reader)
        {
            return reader.ReadInt64();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, long data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override long CustomParse(string value)
        {
            // long.Parse uses the current culture and throws on text outside the long range.
            return long.Parse(value);
        }
    }
}
