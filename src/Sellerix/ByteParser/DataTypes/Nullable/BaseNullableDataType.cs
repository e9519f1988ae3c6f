using System.Diagnostics.CodeAnalysis;
using System.IO;
using Sellerix.ByteParser.Attributes;
using Sellerix.ByteParser.DataTypes.Simple;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации nullable значений
    /// </summary>
    /// <typeparam name="T">Nullable тип</typeparam>
    /// <typeparam name="TR">Не nullable тип</typeparam>
    [Preserve]
    public abstract class BaseNullableDataType<T, TR> : BaseDataType<T> where TR : struct
    {
        /// <summary>
        /// Resolved lazily from BaseLibrary on first use.
        /// </summary>
        private BaseDataType<TR>? _dataType;

        [return: NotNull]
        protected abstract T Convert(TR o);
        
        /// <summary>
        /// Maps the nullable form back to the plain form that goes on the wire.
        /// </summary>
        protected abstract TR Convert(T o);

        private BaseDataType<TR> DataType
        {
            get
            {
                if (_dataType == null)
                {
                    _dataType = BaseLibrary.GetValue<TR>();
                }

                return _dataType;
            }
        }

        /// <summary>
        /// Zero here is a nominal size.
        /// </summary>
        public override byte Size => 0;

        public override T DefaultObject
        {
            [return: NotNull]
            get;
        } = default!;

        /// <inheritdoc />
        [return: NotNull]
        protected override T Read(BinaryReader reader)
        {
            // The stream carries no presence flag: the plain value is read, so a read never yields
            // null.
            return Convert(DataType.ReadData(reader));
        }

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, T data)
        {
            // A null value is written as the plain default, so the values after it stay in step.
            DataType.WriteData(writer, Convert(data));
        }

        /// <inheritdoc />
        public override T CustomParse(string value)
        {
            // Empty or null text means "no value".
            if (string.IsNullOrEmpty(value))
            {
                return DefaultObject;
            }

            return Convert(DataType.CustomParse(value));
        }
    }
}
