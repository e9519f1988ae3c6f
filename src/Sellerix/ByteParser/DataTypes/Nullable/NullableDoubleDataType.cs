using System;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации double?
    /// </summary>
    public class NullableDoubleDataType : SimpleNullableDataType<double>
    {
    }
}
