/*
 * Date arrays, each item read and written by BaseLibrary's Date handler.
 */
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Array
{
    public sealed class DateArrayDataType : ArrayDataType<Date, Date[]>
    {
        protected override Date[] Create(ushort count) => new Date[count];
    }
}
