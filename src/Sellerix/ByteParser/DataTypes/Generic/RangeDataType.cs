/*
 * Serializes an IRange type T as two consecutive values, the from end and then the to end. Both
 * ends use the data type of T's first generic argument, which is looked up from BaseLibrary on
 * first use and then cached. The binary and text paths each create a new T and fill it through
 * Init.
 */
using System;
using System.IO;
using Sellerix.ByteParser.Attributes;
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    /// <summary>
    /// Класс для сериализации Range. Дефолтное значение будет передано в конструктор без аргументов. 
    /// </summary>
    /// <typeparam name="T">Тип Range</typeparam>
    [Preserve]
    public class RangeDataType<T> : BaseDataType<T> where T : IRange, new()
    {
        private BaseDataType? _dataType;
        private const char Separator = ':';

        /// <summary>
        /// The lookup is deferred to first use rather than construction. T must be generic, because
        /// GetGenericArguments()[0] throws when there are no type arguments.
        /// </summary>
        private BaseDataType DataType
        {
            get
            {
                if (_dataType == null)
                {
                    _dataType = BaseLibrary.GetValue(typeof(T).GetGenericArguments()[0]);
                }

                return _dataType;
            }
        }

        /// <inheritdoc />
        public override byte Size => (byte)(DataType.Size * 2);

        /// <inheritdoc />
        public override T DefaultObject => new T();

        /// <inheritdoc />
        protected override T Read(BinaryReader reader)
        {
            var range = new T();
            // C# evaluates arguments left to right, so the first record read is the from end and
            // the second is the to end, matching the write order.
            range.Init(DataType.ToObject(reader), DataType.ToObject(reader));
            return range;
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, T? data)
        {
            // A null range still writes two default values, so the record always holds exactly two
            // values.
            DataType.ToByteArray(writer, data?.FromO ?? DataType.GetDefaultObject);
            DataType.ToByteArray(writer, data?.ToO ?? DataType.GetDefaultObject);
        }

        /// <inheritdoc />
        public override T CustomParse(string value)
        {
            // Missing parts fall back to the default. "a:b" sets both ends, "a" sets only the from
            // end, and an empty string gives two defaults. Because empty pieces are removed, ":b"
            // behaves like "b" and sets the from end.
            var separatedValues = value.Split(new[] {Separator}, StringSplitOptions.RemoveEmptyEntries);
            var fromO = separatedValues.Length == 0
                ? DataType.GetDefaultObject
                : DataType.Parse(separatedValues[0]);

            var toO = separatedValues.Length > 1
                ? DataType.Parse(separatedValues[1])
                : DataType.GetDefaultObject;
            
            var range = new T();
            range.Init(fromO, toO);
            return range;
        }
    }
}
