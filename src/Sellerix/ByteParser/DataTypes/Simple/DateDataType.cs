/*
 * Stores a Date as a day byte, a month byte and a two-byte year, using the byte and short data
 * types from BaseLibrary. Read and WriteData both keep that day, month, year order, and text is
 * handed to Date's string constructor.
 */
using System.IO;
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    public class DateDataType : BaseDataType<Date>
    {
        private readonly ByteDataType _dayDataType = BaseLibrary.Byte;
        private readonly ByteDataType _monthDataType = BaseLibrary.Byte;
        private readonly ShortDataType _yearDataType = BaseLibrary.Short;

        public override Date DefaultObject => default;

        /// <summary>
        /// 1 + 1 + 2 gives a Size of 4 bytes.
        /// </summary>
        public override byte Size => (byte)(_dayDataType.Size + _monthDataType.Size + _yearDataType.Size);

        protected override Date Read(BinaryReader reader)
        {
            // Arguments are evaluated left to right, so the reads happen in the same day, month,
            // year order that WriteData uses.
            return new Date(
                _dayDataType.ReadData(reader),
                _monthDataType.ReadData(reader),
                _yearDataType.ReadData(reader));
        }

        public override void WriteData(BinaryWriter writer, Date data)
        {
            _dayDataType.WriteData(writer, data.Day);
            _monthDataType.WriteData(writer, data.Month);
            _yearDataType.WriteData(writer, data.Year);
        }

        /// <summary>
        /// Compares field by field, each through its own data type, and returns at the first
        /// difference found.
        /// </summary>
        public override bool IsObjectsChanged(Date oldObj, Date newObj)
        {
            if (_dayDataType.IsObjectsChanged(oldObj.Day, newObj.Day))
            {
                return true;
            }

            if (_monthDataType.IsObjectsChanged(oldObj.Month, newObj.Month))
            {
                return true;
            }

            if (_yearDataType.IsObjectsChanged(oldObj.Year, newObj.Year))
            {
                return true;
            }

            return false;
        }

        public override Date CustomParse(string value)
        {
            return new Date(value);
        }
    }
}
