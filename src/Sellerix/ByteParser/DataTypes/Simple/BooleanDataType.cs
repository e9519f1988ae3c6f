/*
 * Stores a bool as one byte, 1 for true and 0 for false. The edit string uses the same 0 or 1
 * form, and parsing accepts either a byte number or the bool words.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Класс для сериализации bool
    /// </summary>
    public class BooleanDataType : ValueDataType<bool>
    {
        /// <inheritdoc />
        public override byte Size => 1;

        /// <inheritdoc />
        protected override bool Read(BinaryReader reader)
        {
            // Any nonzero byte reads as true, so 2 or 255 also give true.
            return reader.ReadByte() != 0;
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, bool data)
        {
            writer.Write(ToByte(data));
        }

        private static byte ToByte(bool data)
        {
            return data ? (byte)1 : (byte)0;
        }

        /// <inheritdoc />
        public override bool CustomParse(string value)
        {
            // A numeric string is true only when it equals 1: "1" is true, while "0" and "2" are
            // false. Other text goes to bool.Parse, which accepts forms such as "True" or "false"
            // and throws on anything else.
            if (byte.TryParse(value, out var b))
            {
                return b == 1;
            }

            return bool.Parse(value);
        }

        /// <inheritdoc />
        public override string ToViewString(bool data)
        {
            return base.ToViewString(data);
        }

        /// <inheritdoc />
        public override string ToEditString(bool data)
        {
            return ToByte(data).ToString();
        }
    }
}
