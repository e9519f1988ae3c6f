namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации sbyte?
    /// </summary>
    public class NullableSByteDataType : SimpleNullableDataType<sbyte>
    {
    }
}
