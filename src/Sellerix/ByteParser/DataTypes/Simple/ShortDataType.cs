/*
 * Stores a short as two bytes, covering -32768 to 32767.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации short
    /// </summary>
    public sealed class ShortDataType : ValueDataType<short>
    {
        /// <inheritdoc />
        public override byte Size => 2;

        /// <inheritdoc />
        protected override short Read(BinaryReader reader)
        {
            return reader.ReadInt16();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, short data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override short CustomParse(string value)
        {
            // short.Parse uses the current culture and throws OverflowException outside that
            // range, for example on "40000".
            return short.Parse(value);
        }
    }
}
