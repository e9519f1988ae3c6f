using System;
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Uses BinaryWriter's string format: a 7-bit-encoded length prefix followed by UTF-8 bytes.
    /// </summary>
    public class StringDataType : BaseDataType<string>
    {
        public override string DefaultObject => string.Empty;

        /// <inheritdoc />
        public override byte Size { get; } = 1;

        /// <inheritdoc />
        protected override string Read(BinaryReader reader)
        {
            return reader.ReadString();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, string data)
        {
            // A null string is written as an empty one, so the values after it stay in step.
            writer.Write(data ?? string.Empty);
        }

        public override bool IsObjectsChanged(string oldObj, string newObj)
        {
            // An ordinal, case-sensitive comparison; null equals only null.
            return !string.Equals(oldObj, newObj, StringComparison.Ordinal);
        }

        /// <inheritdoc />
        public override string CustomParse(string value)
        {
            return value;
        }
    }
}
