/*
 * Boolean arrays, read and written one element at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array
{
    public sealed class BooleanArrayDataType : ArrayDataType<bool, bool[]>
    {
        protected override bool[] Create(ushort count) => new bool[count];
    }
}
