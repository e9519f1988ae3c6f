/*
 * Stores a double in its eight-byte BinaryWriter form.
 */
using System.Globalization;
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации double
    /// </summary>
    public class DoubleDataType : ValueDataType<double>
    {
        /// <inheritdoc />
        public override byte Size { get; } = 8;

        /// <inheritdoc />
        protected override double Read(BinaryReader reader)
        {
            return reader.ReadDouble();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, double data)
        {
            writer.Write(data);
        }

        /// <inheritdoc />
        public override double CustomParse(string value)
        {
            // Invariant culture fixes "." as the decimal point, so "1.5" parses the same on every
            // machine, and "1,5" does not give 1.5.
            return double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
