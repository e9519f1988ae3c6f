/*
 * String arrays, each item read and written by BaseLibrary's string handler.
 */
namespace Sellerix.ByteParser.DataTypes.Array
{
    public sealed class StringArrayDataType : ArrayDataType<string, string[]>
    {
        protected override string[] Create(ushort count) => new string[count];
    }
}
