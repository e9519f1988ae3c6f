/*
 * Sbyte arrays, copied to and from the stream as one raw block.
 */
namespace Sellerix.ByteParser.DataTypes.Array
{
    public sealed class SByteArrayDataType : BaseSimpleArrayDataType<sbyte>
    {
    }
}
