using System;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации float?
    /// </summary>
    public class NullableFloatDataType : SimpleNullableDataType<float>
    {
    }
}
