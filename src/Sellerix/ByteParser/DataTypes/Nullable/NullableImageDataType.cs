/*
 * Serializes ImageType? through SimpleNullableDataType, adding no behaviour of its own.
 */
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    public class NullableImageDataType : SimpleNullableDataType<ImageType>
    {
    }
}
