/*
 * Moves arrays of primitive T as one raw block via Buffer.BlockCopy, so the bytes follow the
 * machine's native byte order.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Array
{
    public abstract class BaseSimpleArrayDataType<T> : BaseArrayDataType<T, T[]>
    {
        protected override T[] Create(ushort count) => new T[count];

        protected override T[] ReadArray(BinaryReader reader, ushort count)
        {
            var array = Create(count);

            // For 3 ints with an element Size of 4 this reads 12 bytes. A short stream yields
            // fewer bytes and leaves the trailing elements at their default.
            var buffer = reader.ReadBytes(count * ValueDataType.Size);
            System.Buffer.BlockCopy(buffer, 0, array, 0, buffer.Length);

            return array;
        }

        protected override void WriteArray(BinaryWriter writer, T[] data)
        {
            var buffer = new byte[data.Length * ValueDataType.Size];
            System.Buffer.BlockCopy(data, 0, buffer, 0, buffer.Length);
                
            writer.Write(buffer);
        }
    }
}
