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
        public override byte Size { get; } = 2;

        /// <inheritdoc />
        protected override string Read(BinaryReader reader)
        {
            return reader.ReadString();
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, string data)
        {
            if (data == null)
            {
                // A null string writes no bytes at all.
                return;
            }
            
            writer.Write(data);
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
