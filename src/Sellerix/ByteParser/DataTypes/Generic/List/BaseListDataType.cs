/*
 * Base for list data types. Writing emits a count prefix through DataTypesSize, then the items
 * through the subclass's WriteList, and reading takes the count and hands it to ReadList. The
 * element data type comes from T's first generic argument. Text forms join element view strings,
 * and parsing splits on CustomParseSplitChars.
 */
using System.IO;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic.List
{
    [Preserve]
    public abstract class BaseListDataType<T> : BaseCollectionDataType<T>
        where T : System.Collections.IList, System.Collections.ICollection, new()
    {
        protected BaseDataType ValueDataType;

        protected BaseListDataType()
        {
            // T must be generic: for List<int> this takes int, while a non-generic list type has
            // no argument at index 0 and throws.
            System.Type[] vTypes = typeof(T).GetGenericArguments();
            ValueDataType = BaseLibrary.GetValue(vTypes[0]);
        }

        protected override string ToViewStringSeparator => ",";
        protected override string ToEditStringSeparator => "\r\n";

        public sealed override T DefaultObject => new T();

        protected sealed override T Read(BinaryReader reader)
        {
            int vSize = DataTypesSize.ReadSize(reader);
            return ReadList(reader, vSize);
        }

        protected abstract T ReadList(BinaryReader reader, int count);

        public sealed override void WriteData(BinaryWriter writer, T data)
        {
            // Null is written as count 0, so it reads back as an empty list rather than null.
            if (data == null)
            {
                DataTypesSize.WriteSize(writer, 0);
                return;
            }

            DataTypesSize.WriteSize(writer, data.Count);
            WriteList(writer, data);
        }

        protected abstract void WriteList(BinaryWriter writer, T data);

        public sealed override bool IsObjectsChanged(T oldObj, T newObj)
        {
            // Null and empty count as different: an empty old list against a null new one returns
            // true. Equal-length lists are compared item by item with the element data type.
            if (newObj == null) return oldObj != null;
            if (oldObj == null) return true;
            if (oldObj.Count != newObj.Count) return true;
            for (int i = 0; i < oldObj.Count; i++)
            {
                if (ValueDataType.IsObjectsChanged(oldObj[i], newObj[i])) return true;
            }
            return false;
        }

        protected override string ToCustomString(T data, string separator)
        {
            if (data == null || data.Count <= 0) return string.Empty;

            // Each item uses the element's view string for both separators, so [1,2,3] gives
            // "1,2,3" or items on separate lines.
            System.Text.StringBuilder vResult = new System.Text.StringBuilder(ValueDataType.ToViewString(data[0]));
            for (int i = 1; i < data.Count; i++)
            {
                vResult.AppendFormat("{0}{1}", separator, ValueDataType.ToViewString(data[i]));
            }
            return vResult.ToString();
        }

        public override T CustomParse(string value)
        {
            // Empty pieces are dropped, so blank lines are ignored and an empty string parses to
            // an empty list.
            string[] vSplit = value.Split(CustomParseSplitChars, System.StringSplitOptions.RemoveEmptyEntries);
            T vResult = new T();
            for (int i = 0; i < vSplit.Length; i++)
            {
                vResult.Add(ValueDataType.Parse(vSplit[i]));
            }
            return vResult;
        }
    }
}
