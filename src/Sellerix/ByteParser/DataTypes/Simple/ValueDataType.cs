namespace Sellerix.ByteParser.DataTypes.Simple
{
    /// <summary>
    /// Базовый класс для простых типов
    /// </summary>
    public abstract class ValueDataType<T> : BaseDataType<T> where T : struct
    {
        /// <inheritdoc />
        public sealed override T DefaultObject => default;
    }
}
