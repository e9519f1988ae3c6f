namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации ushort?
    /// </summary>
    public class NullableUShortDataType : SimpleNullableDataType<ushort>
    {
    }
}
