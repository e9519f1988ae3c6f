/*
 * List<T> data type that works through the typed BaseDataType<T>, so items pass WriteData and
 * ReadData without going through object. It writes a count prefix, then each item. Null,
 * comparison and text handling follow the same rules as the list base, but this class does not
 * derive from it.
 */
using System.Collections.Generic;
using System.IO;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic.List
{
    [Preserve]
    public class ListStrongDataType<T> : BaseCollectionDataType<List<T>>
    {
        protected BaseDataType<T> _valueDataType;

        public override List<T> DefaultObject => new List<T>();

        protected override string ToViewStringSeparator => ",";
        protected override string ToEditStringSeparator => "\r\n";
        /// <summary>
        /// Looked up on first use and then kept in _valueDataType.
        /// </summary>
        protected BaseDataType<T> ValueDataType => _valueDataType ?? (_valueDataType = BaseLibrary.GetValue<T>());

        public override void WriteData(BinaryWriter writer, List<T> data)
        {
            if (data == null)
            {
                // Null is written as count 0 and so reads back as an empty list.
                DataTypesSize.WriteSize(writer, 0);
                return;
            }

            DataTypesSize.WriteSize(writer, data.Count);
            foreach (T ob in data)
            {
                ValueDataType.WriteData(writer, ob);
            }
        }

        protected override List<T> Read(BinaryReader reader)
        {
            int vCount = DataTypesSize.ReadSize(reader);
            List<T> vResult = new List<T>();
            // A count of zero or below runs no iterations and gives an empty list.
            for (int i = 0; i < vCount; i++)
            {
                vResult.Add(ValueDataType.ReadData(reader));
            }
            return vResult;
        }

        public sealed override bool IsObjectsChanged(List<T> oldObj, List<T> newObj)
        {
            // Null and empty differ: an empty old list against a null new one returns true.
            if (newObj == null) return oldObj != null;
            if (oldObj == null) return true;
            if (oldObj.Count != newObj.Count) return true;
            for (int i = 0; i < oldObj.Count; i++)
            {
                if (ValueDataType.IsObjectsChanged(oldObj[i], newObj[i])) return true;
            }
            return false;
        }

        protected override string ToCustomString(List<T> data, string separator)
        {
            if (data == null || data.Count <= 0) return string.Empty;

            System.Text.StringBuilder vResult = new System.Text.StringBuilder(ValueDataType.ToViewString(data[0]));
            for (int i = 1; i < data.Count; i++)
            {
                vResult.AppendFormat("{0}{1}", separator, ValueDataType.ToViewString(data[i]));
            }
            return vResult.ToString();
        }

        /// <summary>
        /// Each non-empty piece is parsed with the element's CustomParse, and empty pieces are
        /// dropped.
        /// </summary>
        public override List<T> CustomParse(string value)
        {
            string[] vSplit = value.Split(CustomParseSplitChars, System.StringSplitOptions.RemoveEmptyEntries);
            List<T> vResult = new List<T>();
            for (int i = 0; i < vSplit.Length; i++)
            {
                vResult.Add(ValueDataType.CustomParse(vSplit[i]));
            }
            return vResult;
        }
    }
}
