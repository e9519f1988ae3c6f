namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации byte?
    /// </summary>
    public class NullableByteDataType : SimpleNullableDataType<byte>
    {
    }
}
