/*
 * Stores a Guid as the 16 bytes from ToByteArray and rebuilds it with the byte-array constructor,
 * which reads the same byte order.
 */
using System;
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    public class GuidDataType : ValueDataType<Guid>
    {
        /// <inheritdoc />
        public override byte Size => 16;

        /// <inheritdoc />
        protected override Guid Read(BinaryReader reader)
        {
            // Reads exactly Size bytes, which is 16.
            return new Guid(reader.ReadBytes(Size));
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Guid data)
        {
            writer.Write(data.ToByteArray());
        }

        /// <inheritdoc />
        public override Guid CustomParse(string value)
        {
            return new Guid(value);
        }
    }
}
