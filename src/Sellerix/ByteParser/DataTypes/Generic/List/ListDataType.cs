/*
 * Writes each item through the element data type as an object, and reads back count items with
 * ToObject. Each item read is added to a new T.
 */
using System.IO;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic.List
{
    [Preserve]
    public class ListDataType<T> : BaseListDataType<T>
        where T : System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, new()
    {
        protected sealed override T ReadList(BinaryReader reader, int count)
        {
            T vResult = new T();
            for (int i = 0; i < count; i++)
            {
                // Items are read one by one, so variable-size elements work, unlike the block copy
                // used for simple lists.
                vResult.Add(ValueDataType.ToObject(reader));
            }
            return vResult;
        }

        protected sealed override void WriteList(BinaryWriter writer, T data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                ValueDataType.ToByteArray(writer, data[i]);
            }
        }
    }
}
