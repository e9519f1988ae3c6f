/*
 * Array handler for any T, moving items one by one via BaseLibrary.GetValue<T>.
 */
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Array
{
    [Preserve]
    public class GenericArrayDataType<T> : ArrayDataType<T, T[]>
    {
        protected override T[] Create(ushort count) => new T[count];
    }
}
