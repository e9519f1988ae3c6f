namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации long?
    /// </summary>
    public class NullableLongDataType : SimpleNullableDataType<long>
    {
    }
}
