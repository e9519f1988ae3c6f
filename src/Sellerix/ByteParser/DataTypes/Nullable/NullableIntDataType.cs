namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации int?
    /// </summary>
    public class NullableIntDataType : SimpleNullableDataType<int>
    {
    }
}
