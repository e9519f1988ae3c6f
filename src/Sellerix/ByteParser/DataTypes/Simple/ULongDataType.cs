/*
 * Stores a ulong as eight unsigned bytes, covering 0 to 18446744073709551615.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации ulong
    /// </summary>
    public class ULongDataType : ValueDataType<ulong>
    {
        /// <inheritdoc />
        public override byte Size { get; } = 8;

        /// <inheritdoc />
        protected override ulong Read(BinaryReader reader)
        {
            return reader.ReadUInt64();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, ulong data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override ulong CustomParse(string value)
        {
            // ulong.Parse uses the current culture and throws OverflowException on negative text
            // or values above the maximum.
            return ulong.Parse(value);
        }
    }
}
