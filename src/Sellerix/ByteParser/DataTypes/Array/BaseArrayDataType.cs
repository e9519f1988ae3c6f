/*
 * Serializes a list as a ushort count followed by its elements, and converts it to and from text.
 * Read takes the count from SizeDataType and hands it to the subclass's ReadArray. WriteData
 * writes the count and then calls WriteArray, so subclasses only ever see the element data.
 * ValueDataType is looked up once per instance from BaseLibrary and does each element's binary,
 * text and change logic.
 */
using Sellerix.ByteParser.Attributes;
using Sellerix.ByteParser.DataTypes.Simple;
using System.Collections;
using System.IO;
using System.Text;

namespace Sellerix.ByteParser.DataTypes.Array
{
    [Preserve]
    public abstract class BaseArrayDataType<T, TA> : BaseDataType<TA> where TA : IList
    {
        protected abstract TA Create(ushort count);
        protected abstract TA ReadArray(BinaryReader reader, ushort count);
        protected abstract void WriteArray(BinaryWriter writer, TA data);

        protected virtual string ToViewStringSeparator { get; } = ",";
        protected virtual string ToEditStringSeparator { get; } = "\r\n";
        protected virtual char[] CustomParseSplitChars { get; } = { ',', ' ', '\r', '\n' };

        protected BaseDataType<T> ValueDataType { get; }
        protected UShortDataType SizeDataType { get; }

        #region BaseDataType realization

        /// <summary>
        /// This is the size of the count prefix only, not of the whole array.
        /// </summary>
        public override byte Size => SizeDataType.Size;

        public override TA DefaultObject => Create(0);

        protected BaseArrayDataType()
        {
            ValueDataType = BaseLibrary.GetValue<T>();
            SizeDataType = BaseLibrary.UShort;
        }

        protected override TA Read(BinaryReader reader)
        {
            var count = SizeDataType.ReadData(reader);

            return ReadArray(reader, count);
        }

        protected void WriteSize(BinaryWriter writer, int length)
        {
            // The count is a ushort, so a list longer than 65535 throws OverflowException rather
            // than being written with a truncated count.
            SizeDataType.WriteData(writer, checked((ushort)length));
        }

        public override void WriteData(BinaryWriter writer, TA data)
        {
            // A null list goes out as count 0, so it reads back as an empty list, not null.
            if (data == null)
            {
                WriteSize(writer, 0);
                return;
            }

            WriteSize(writer, data.Count);

            WriteArray(writer, data);
        }

        /// <summary>
        /// Both sides are compared as T[]. A null new value counts as changed only if the old one
        /// was not null, and equal lengths go on to an element-wise check through ValueDataType.
        /// </summary>
        public override bool IsObjectsChanged(TA oldObj, TA newObj) => IsChanged(oldObj as T[], newObj as T[]);

        private bool IsChanged(T[] oldObj, T[] newObj)
        {
            if (newObj == null) return oldObj != null;
            if (oldObj == null) return true;
            if (oldObj.Length != newObj.Length) return true;

            for (var index = 0; index < oldObj.Length; index++)
            {
                if (ValueDataType.IsObjectsChanged(oldObj[index], newObj[index])) return true;
            }

            return false;
        }

        public override string ToViewString(TA data) => ToCustomString(data as T[], ToViewStringSeparator);

        public override string ToEditString(TA data) => ToCustomString(data as T[], ToEditStringSeparator);

        /// <summary>
        /// Each element uses ValueDataType.ToViewString, even for the edit string; only the
        /// separator differs. For {1, 2, 3} the view string is "1,2,3", and the edit string puts
        /// "\r\n" between the items.
        /// </summary>
        private string ToCustomString(T[] data, string separator)
        {
            if (data == null || data.Length == 0) return string.Empty;

            var sb = new StringBuilder(ValueDataType.ToViewString(data[0]));

            for (var i = 1; i < data.Length; i++)
            {
                sb.AppendFormat("{0}{1}", separator, ValueDataType.ToViewString(data[i]));
            }

            return sb.ToString();
        }

        public override TA CustomParse(string value)
        {
            var array = ParseToArray(value);

            // When TA is not T[], the parsed array cannot be returned, so the empty list from
            // Create(0) is used instead.
            if (array is TA result) return result;

            return DefaultObject;
        }

        /// <summary>
        /// Spaces count as separators too, so an element whose own text holds a space or a comma is
        /// split into pieces. For example, "1, 2\r\n3" yields the parts "1", "2" and "3", each
        /// parsed by ValueDataType.CustomParse.
        /// </summary>
        private object ParseToArray(string value)
        {
            var stringArray = SplitString(value);

            var resultArray = new T[stringArray.Length];

            for (var index = 0; index < stringArray.Length; index++)
            {
                resultArray[index] = ValueDataType.CustomParse(stringArray[index]);
            }

            return resultArray;
        }

        private string[] SplitString(string value)
        {
            return value.Split(CustomParseSplitChars, System.StringSplitOptions.RemoveEmptyEntries);
        } 
        #endregion
    }
}
