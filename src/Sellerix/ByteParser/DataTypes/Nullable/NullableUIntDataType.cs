using System;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации uint?
    /// </summary>
    public class NullableUIntDataType : SimpleNullableDataType<uint>
    {
    }
}
