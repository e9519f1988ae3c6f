using System;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации bool?
    /// </summary>
    public class NullableBooleanDataType : SimpleNullableDataType<bool>
    {
    }
}
