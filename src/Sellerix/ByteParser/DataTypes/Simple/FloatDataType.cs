/*
 * Stores a float in its four-byte BinaryWriter form.
 */
using System.Globalization;
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации float
    /// </summary>
    public class FloatDataType : ValueDataType<float>
    {
        /// <inheritdoc />
        public override byte Size { get; } = 4;

        /// <inheritdoc />
        protected override float Read(BinaryReader reader)
        {
            return reader.ReadSingle();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, float data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override float CustomParse(string value)
        {
            // Invariant culture makes "." the decimal point whatever the machine's locale, so
            // "2.25" always gives 2.25.
            return float.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
