/*
 * ImageType arrays, each item read and written by BaseLibrary's ImageType handler.
 */
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Array
{
    public sealed class ImageArrayDataType : ArrayDataType<ImageType, ImageType[]>
    {
        protected override ImageType[] Create(ushort count) => new ImageType[count];
    }
}
