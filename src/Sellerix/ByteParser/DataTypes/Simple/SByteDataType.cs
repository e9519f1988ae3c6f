/*
 * Stores an sbyte as one signed byte, covering -128 to 127.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации sbyte
    /// </summary>
    public class SByteDataType : ValueDataType<sbyte>
    {
        /// <inheritdoc />
        public override byte Size { get; } = 1;

        /// <inheritdoc />
        protected override sbyte Read(BinaryReader reader)
        {
            return reader.ReadSByte();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, sbyte data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override sbyte CustomParse(string value)
        {
            // sbyte.Parse uses the current culture: "-5" gives -5, while "200" throws
            // OverflowException.
            return sbyte.Parse(value);
        }
    }
}
