namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации short?
    /// </summary>
    public class NullableShortDataType : SimpleNullableDataType<short>
    {
    }
}
