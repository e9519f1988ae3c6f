/*
 * Serializes a two-dimensional array as a row count and a column count, written with
 * DataTypesSize, followed by every cell in row-major order. It also converts the array to and from
 * comma-separated text with one row per line. The cell handler comes from BaseLibrary on first use
 * and is then cached in _valueDataType. Subclasses supply only Create. Reading, writing, comparing
 * and parsing all work on the T[,] view of TA, and a TA that is not T[,] falls back to
 * DefaultObject or to a 0x0 size.
 */
using System;
using System.IO;
using System.Text;

namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public abstract class Array2DDataType<T, TA> : BaseDataType<TA> where TA : class
    {
        private BaseDataType<T> _valueDataType;

        protected abstract TA Create(int row, int column);

        protected virtual string ToViewStringSeparator { get; } = ",";
        protected virtual string ToEditStringSeparator { get; } = ",";
        protected virtual char[] CustomParseSplitChars { get; } = { ',', ' ', '\r', '\n' };

        protected BaseDataType<T> ValueDataType => _valueDataType ?? (_valueDataType = BaseLibrary.GetValue<T>());

        #region BaseDataType realization

        public override byte Size => 4;

        public override TA DefaultObject => Create(0, 0);

        protected override TA Read(BinaryReader reader)
        {
            var row = DataTypesSize.ReadSize(reader);
            var column = DataTypesSize.ReadSize(reader);

            // The long cast keeps row*column from overflowing int. The check treats each cell as
            // at least one byte: with 500 bytes left, a 1000x1000 header throws before any
            // allocation. On a stream that cannot seek, no bound applies.
            if (row < 0 || column < 0 || (long)row * column > RemainingLength(reader))
                throw new EndOfStreamException($"Exception in method {GetType().Name}.Read size {row}x{column} exceeds the remaining data");

            // Only a T[,] result can be filled; any other Create result gives back DefaultObject
            // without reading the cells.
            if (!(Create(row, column) is T[,] array)) return DefaultObject;

            for (var index1 = 0; index1 < row; index1++)
            {
                for (var index2 = 0; index2 < column; index2++)
                {
                    array[index1, index2] = ValueDataType.ReadData(reader);
                }
            }

            if (!(array is TA resultArray)) resultArray = DefaultObject;

            return resultArray;
        }

        private static long RemainingLength(BinaryReader reader)
        {
            var stream = reader.BaseStream;
            return stream.CanSeek ? stream.Length - stream.Position : long.MaxValue;
        }

        protected void WriteSize(BinaryWriter writer, int row, int column)
        {
            DataTypesSize.WriteSize(writer, row);
            DataTypesSize.WriteSize(writer, column);
        }

        public override void WriteData(BinaryWriter writer, TA data)
        {
            if (data == null)
            {
                WriteSize(writer, 0, 0);
                return;
            }

            // A TA that is not T[,] is written as 0x0, so it reads back as an empty array.
            if (!(data is T[,] array))
            {
                WriteSize(writer, 0, 0);
                return;
            }

            var row = array.GetLength(0);
            var column = array.GetLength(1);

            WriteSize(writer, row, column);

            // Cells go out row by row, matching the nested loops in Read; changing the order on
            // one side alone breaks round trips.
            for (var index1 = 0; index1 < row; index1++)
            {
                for (var index2 = 0; index2 < column; index2++)
                {
                    ValueDataType.WriteData(writer, array[index1, index2]);
                }
            }
        }

        public override bool IsObjectsChanged(TA oldObj, TA newObj) => IsChanged(oldObj as T[,], newObj as T[,]);

        /// <summary>
        /// Dimensions are compared first, so grids of different shapes count as changed without any
        /// cell being looked at.
        /// </summary>
        private bool IsChanged(T[,] oldObj, T[,] newObj)
        {
            if (newObj == null) return oldObj != null;
            if (oldObj == null) return true;
            if (oldObj.GetLength(0) != newObj.GetLength(0)) return true;
            if (oldObj.GetLength(1) != newObj.GetLength(1)) return true;

            for (var index1 = 0; index1 < oldObj.GetLength(0); index1++)
            {
                for (var index2 = 0; index2 < oldObj.GetLength(1); index2++)
                {
                    if (ValueDataType.IsObjectsChanged(oldObj[index1, index2], newObj[index1, index2])) return true;
                }
            }

            return false;
        }

        public override string ToViewString(TA data) => ToCustomString(data as T[,], ToViewStringSeparator);

        public override string ToEditString(TA data) => ToCustomString(data as T[,], ToEditStringSeparator);

        /// <summary>
        /// Cells are joined by the separator within a row, and rows by Environment.NewLine, with
        /// each cell passed through ValueDataType.ToViewString. {{1,2},{3,4}} gives "1,2" and "3,4"
        /// on two lines. Any zero dimension makes Length 0 and returns an empty string.
        /// </summary>
        private string ToCustomString(T[,] data, string separator)
        {
            if (data == null || data.Length <= 0) return string.Empty;

            var length0 = data.GetLength(0);

            var sb = new StringBuilder();

            for (var index1 = 0; index1 < length0; index1++)
            {
                sb.Append(ValueDataType.ToViewString(data[index1, 0]));

                for (var index2 = 1; index2 < data.GetLength(1); index2++)
                {
                    sb.AppendFormat("{0}{1}", separator, ValueDataType.ToViewString(data[index1, index2]));
                }

                if (index1 < length0 - 1) sb.AppendLine();
            }

            return sb.ToString();
        }

        public override TA CustomParse(string value)
        {
            // Null or empty text gives the 0x0 DefaultObject and never reaches the splitter.
            if (string.IsNullOrEmpty(value)) return DefaultObject;

            if (!(ParseTo2DArray(value) is TA array)) array = DefaultObject;

            return array;
        }

        /// <summary>
        /// Each cell string, spaces included, goes to ValueDataType.CustomParse; the grid's shape
        /// comes wholly from SplitString.
        /// </summary>
        private object ParseTo2DArray(string value)
        {
            var stringArray = SplitString(value);

            var resultArray = new T[stringArray.GetLength(0), stringArray.GetLength(1)];

            for (var index1 = 0; index1 < stringArray.GetLength(0); index1++)
            {
                for (var index2 = 0; index2 < stringArray.GetLength(1); index2++)
                {
                    resultArray[index1, index2] = ValueDataType.CustomParse(stringArray[index1, index2]);
                }
            }

            return resultArray;
        }

        /// <summary>
        /// Blank lines are dropped. Every row keeps its empty cells, so "1,,2" has three columns;
        /// the first row sets the column count, and later rows must match it, or an exception is
        /// thrown.
        /// </summary>
        private string[,] SplitString(string value)
        {
            if (string.IsNullOrEmpty(value)) return new string[0, 0];

            // Splitting on both '\r' and '\n' with empty entries removed makes "\r\n" a single
            // break and drops blank lines, so "1,2\r\n\r\n3,4" gives two rows.
            var rows = value.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            if (rows.Length == 0) return new string[0, 0];

            // Only commas separate cells here. Spaces stay in the cell text, so "1, 2" gives the
            // cells "1" and " 2".
            var colsInFirstRow = rows[0].Split(new char[] { ',' });

            if (colsInFirstRow.Length == 0) return new string[0, 0];

            var colCount = colsInFirstRow.Length;

            var resultArray = new string[rows.Length, colCount];

            for (var index = 0; index < colsInFirstRow.Length; index++)
            {
                resultArray[0, index] = colsInFirstRow[index];
            }

            for (var i = 1; i < rows.Length; i++)
            {
                var cols = rows[i].Split(new char[] { ',' });

                // The row number in the message counts from 0, so a mismatch on the second line
                // reports row = 1.
                if (colCount != cols.Length)
                    throw new Exception($"Exception in method {GetType().Name}.SplitString expected column count = {colCount}, but in row = {i} column count = {cols.Length}");

                for (var index = 0; index < cols.Length; index++)
                {
                    resultArray[i, index] = cols[index];
                }
            }

            return resultArray;
        }

        #endregion
    }
}
