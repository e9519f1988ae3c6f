/*
 * Byte arrays skip per-element work: after the base class's count prefix, ReadBytes takes count
 * bytes at once and Write puts out the whole array.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Array
{
    public sealed class ByteArrayDataType : BaseArrayDataType<byte, byte[]>
    {
        protected override byte[] Create(ushort count) => new byte[count];

        protected override byte[] ReadArray(BinaryReader reader, ushort count)
        {
            return reader.ReadBytes(count);
        }

        protected override void WriteArray(BinaryWriter writer, byte[] data)
        {
            writer.Write(data);
        }
    }
}
