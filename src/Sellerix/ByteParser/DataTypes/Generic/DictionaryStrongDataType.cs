/*
 * Typed counterpart of DictionaryDataType for Dictionary<TKey, TValue>. Each instance fetches its
 * key and value data types once from BaseLibrary, by generic argument. Values move through the
 * typed ReadData, WriteData and CustomParse members rather than the object-based calls. The binary
 * layout is a DataTypesSize count followed by key and value records in turn; text is one
 * "key:value" pair per line, with the separator after each pair.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    /// <summary>
    /// Класс для сериализации словарей
    /// </summary>
    /// <typeparam name="TKey">Ключ словаря</typeparam>
    /// <typeparam name="TValue">Значение словаря</typeparam>
    [Preserve]
    public class DictionaryStrongDataType<TKey, TValue> : BaseCollectionDataType<Dictionary<TKey, TValue>>
    {
        /// <inheritdoc />
        protected override string ToViewStringSeparator => "\r\n";

        /// <inheritdoc />
        protected override string ToEditStringSeparator => "\r\n";

        /// <inheritdoc />
        public override Dictionary<TKey, TValue> DefaultObject => new();

        private readonly BaseDataType<TKey> _keyDataType;
        private BaseDataType<TValue> _valueDataType;

        /// <summary>
        /// Конструктор для типа DictionaryStrongDataType
        /// </summary>
        public DictionaryStrongDataType()
        {
            _keyDataType = BaseLibrary.GetValue<TKey>();
            _valueDataType = BaseLibrary.GetValue<TValue>();
        }

        /// <inheritdoc />
        protected override Dictionary<TKey, TValue> Read(BinaryReader reader)
        {
            // The count is read first. Each iteration then reads one key and one value in that
            // order, the same order WriteData writes them.
            var count = DataTypesSize.ReadSize(reader);
            var result = new Dictionary<TKey, TValue>();
            for (var i = 0; i < count; i++)
            {
                var key = _keyDataType.ReadData(reader);
                var value = _valueDataType.ReadData(reader);
                // On a repeated key only the first value is kept; the later value is still read.
                if(!result.ContainsKey(key))
                    result.Add(key, value);
            }

            return result;
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Dictionary<TKey, TValue>? data)
        {
            // A null dictionary is written as count 0, so it reads back as an empty dictionary
            // rather than null.
            if (data == null)
            {
                DataTypesSize.WriteSize(writer, 0);
                return;
            }

            DataTypesSize.WriteSize(writer, data.Count);
            // Keys follow the dictionary's enumeration order, and each key's value is written
            // directly after it.
            foreach (var key in data.Keys)
            {
                _keyDataType.WriteData(writer, key);
                _valueDataType.WriteData(writer, data[key]);
            }
        }

        /// <inheritdoc />
        public override bool IsObjectsChanged(Dictionary<TKey, TValue>? oldObj, Dictionary<TKey, TValue>? newObj)
        {
            // Null against null is unchanged; null against non-null, in either direction, is a
            // change.
            if (newObj == null)
            {
                return oldObj != null;
            }

            if (oldObj == null)
            {
                return true;
            }

            if (oldObj.Count != newObj.Count)
            {
                return true;
            }

            // With the counts equal, finding every old key in the new dictionary proves the key
            // sets are identical. After that, only each value's own comparison can report a
            // change.
            foreach (var key in oldObj.Keys)
            {
                if (!newObj.ContainsKey(key))
                {
                    return true;
                }

                if (_valueDataType.IsObjectsChanged(oldObj[key], newObj[key]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritdoc />
        protected override string ToCustomString(Dictionary<TKey, TValue>? data, string separator)
        {
            // A null or empty dictionary gives an empty string.
            if (data == null || data.Count <= 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            foreach (var obj in data.Keys)
            {
                // Both parts use their view strings, and the separator trails every pair,
                // including the last.
                sb.AppendFormat("{0}:{1}{2}", _keyDataType.ToViewString(obj), _valueDataType.ToViewString(data[obj]),
                    separator);
            }

            return sb.ToString();
        }

        /// <inheritdoc />
        public override Dictionary<TKey, TValue> CustomParse(string value)
        {
            // Splitting on CR and LF with empties removed accepts CRLF or LF line endings and
            // skips blank lines.
            var array = value.Split(CustomParseSplitChars, StringSplitOptions.RemoveEmptyEntries);
            var result = new Dictionary<TKey, TValue>();
            foreach (var s in array)
            {
                // Only the first two colon-separated pieces count: "a:b:c" gives key "a" and value
                // "b". A line such as "a:" yields one piece and is skipped.
                var objArray = s.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
                if (objArray.Length >= 2)
                {
                    var key = _keyDataType.CustomParse(objArray[0]);
                    // A null key, possible for reference key types, is skipped because
                    // Dictionary.Add rejects null keys. A repeated key keeps its first value.
                    if (key != null && !result.ContainsKey(key))
                        result.Add(key, _valueDataType.CustomParse(objArray[1]));
                }
            }

            return result;
        }
    }
}
