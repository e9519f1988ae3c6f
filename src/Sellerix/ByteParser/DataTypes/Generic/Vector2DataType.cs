/*
 * Data type for two-component vectors, whose element data type comes from T's first generic
 * argument. The binary form is X then Y, back to back, so Size is twice the element size. Null is
 * written as two element defaults.
 */
using System;
using System.IO;
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    public class Vector2DataType<T> : BaseDataType<T>
        where T : IVector2, new()
    {
        private BaseDataType _dataType;
        private BaseDataType DataType => _dataType ?? (_dataType = BaseLibrary.GetValue(typeof(T).GetGenericArguments()[0]));

        public override byte Size => (byte)(DataType.Size * 2);
        public override T DefaultObject => new T();

        protected override T Read(BinaryReader reader)
        {
            T vResult = new T();
            // C# evaluates arguments left to right, so the first value read becomes X and the
            // second Y, matching WriteData.
            vResult.Init(DataType.ToObject(reader), DataType.ToObject(reader));
            return vResult;
        }

        public override void WriteData(BinaryWriter writer, T data)
        {
            // A null vector, or a null component, writes the element default so both slots are
            // always present.
            DataType.ToByteArray(writer, data?.Xpoint ?? DataType.GetDefaultObject);
            DataType.ToByteArray(writer, data?.Ypoint ?? DataType.GetDefaultObject);
        }

        public override T CustomParse(string value)
        {
            // Text is split on ':' as "x:y". A missing part falls back to the element's default
            // instead of throwing.
            string[] vSplit = value.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            object xPoint = vSplit.Length > 0 ? DataType.Parse(vSplit[0]) : DataType.GetDefaultObject;
            object yPoint = vSplit.Length > 1 ? DataType.Parse(vSplit[1]) : DataType.GetDefaultObject;
            T vResult = new T();
            vResult.Init(xPoint, yPoint);
            return vResult;
        }
    }
}
