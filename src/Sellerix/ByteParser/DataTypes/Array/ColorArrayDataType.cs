/*
 * ColorType arrays, each item read and written by BaseLibrary's ColorType handler.
 */
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Array
{
    public sealed class ColorArrayDataType : ArrayDataType<ColorType, ColorType[]>
    {
        protected override ColorType[] Create(ushort count) => new ColorType[count];
    }
}
