/*
 * Stores a uint as four unsigned bytes, covering 0 to 4294967295.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации uint
    /// </summary>
    public class UIntDataType : ValueDataType<uint>
    {
        /// <inheritdoc />
        public override byte Size { get; } = 4;

        /// <inheritdoc />
        protected override uint Read(BinaryReader reader)
        {
            return reader.ReadUInt32();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, uint data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override uint CustomParse(string value)
        {
            // uint.Parse uses the current culture and throws OverflowException on negative text
            // such as "-1".
            return uint.Parse(value);
        }
    }
}
