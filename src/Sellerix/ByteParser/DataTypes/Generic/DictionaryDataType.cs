/*
 * Serializes any IDictionary type T that has a parameterless constructor. Keys and values are
 * handed to the data types BaseLibrary returns for T's first two generic arguments. The binary
 * form is a DataTypesSize count followed by alternating key and value records; Read rebuilds a
 * fresh T from that layout and WriteData emits it. Text is one "key:value" pair per line, written
 * by ToCustomString and read back by CustomParse.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    /// <summary>
    /// Класс для сериализации словарей
    /// </summary>
    /// <typeparam name="T">Тип словаря</typeparam>
    [Preserve]
    public class DictionaryDataType<T> : BaseCollectionDataType<T>
        where T : IDictionary, new()
    {
        /// <inheritdoc />
        protected override string ToViewStringSeparator => "\r\n";

        /// <inheritdoc />
        protected override string ToEditStringSeparator => "\r\n";

        /// <inheritdoc />
        public override T DefaultObject => new T();

        private readonly BaseDataType _keyDataType;
        private BaseDataType _valueDataType;

        /// <summary>
        /// Конструктор для типа DictionaryDataType
        /// </summary>
        public DictionaryDataType()
        {
            // T must be generic with the key type first and the value type second;
            // Dictionary<string, int> gives string and int. With fewer type arguments, the
            // indexing below throws IndexOutOfRangeException.
            var types = typeof(T).GetGenericArguments();

            _keyDataType = BaseLibrary.GetValue(types[0]);
            _valueDataType = BaseLibrary.GetValue(types[1]);
        }

        /// <inheritdoc />
        protected override T Read(BinaryReader reader)
        {
            // The count comes first. Each iteration then consumes one key record and one value
            // record in that order, matching WriteData.
            var count = DataTypesSize.ReadSize(reader);
            var result = new T();
            for (var i = 0; i < count; i++)
            {
                var key = _keyDataType.ToObject(reader);
                var value = _valueDataType.ToObject(reader);
                // On a repeated key only the first value is kept; the later value is still read.
                if(!result.Contains(key))
                    result.Add(key, value);
            }

            return result;
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, T? data)
        {
            // A null dictionary is written as count 0, so Read gives back an empty T rather than
            // null.
            if (data == null)
            {
                DataTypesSize.WriteSize(writer, 0);
                return;
            }

            DataTypesSize.WriteSize(writer, data.Count);
            // Keys follow the dictionary's enumeration order, and each key is immediately followed
            // by its value, looked up by that key.
            foreach (var key in data.Keys)
            {
                _keyDataType.ToByteArray(writer, key);
                _valueDataType.ToByteArray(writer, data[key]);
            }
        }

        /// <inheritdoc />
        public override bool IsObjectsChanged(T? oldObj, T? newObj)
        {
            // Null against null counts as unchanged; null against non-null, in either order,
            // counts as changed.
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

            // Once the counts are equal, every old key being present in the new dictionary means
            // the key sets match, so only the values still need comparing, each through the value
            // data type.
            foreach (var key in oldObj.Keys)
            {
                if (!newObj.Contains(key))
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
        protected override string ToCustomString(T? data, string separator)
        {
            // A null or empty dictionary gives an empty string, not a lone separator.
            if (data == null || data.Count <= 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            foreach (var obj in data.Keys)
            {
                // The separator also follows the last pair, so two pairs give key1:value1,
                // separator, key2:value2, separator.
                sb.AppendFormat("{0}:{1}{2}", _keyDataType.ToViewString(obj), _valueDataType.ToViewString(data[obj]),
                    separator);
            }

            return sb.ToString();
        }

        /// <inheritdoc />
        public override T CustomParse(string value)
        {
            // Empty entries are removed, so CRLF and bare LF line endings both work and blank
            // lines are ignored.
            var array = value.Split(CustomParseSplitChars, StringSplitOptions.RemoveEmptyEntries);
            var result = new T();
            foreach (var s in array)
            {
                // Each line is split on every colon, and only the first two pieces are used:
                // "a:b:c" gives key "a" and value "b". Lines left with fewer than two non-empty
                // pieces, such as "a:" or ":b", are skipped.
                var objArray = s.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
                if (objArray.Length >= 2)
                {
                    var key = _keyDataType.Parse(objArray[0]);
                    // As in Read, the first occurrence of a key wins, and later duplicates are
                    // dropped.
                    if(!result.Contains(key))
                        result.Add(key, _valueDataType.Parse(objArray[1]));
                }
            }

            return result;
        }
    }
}
