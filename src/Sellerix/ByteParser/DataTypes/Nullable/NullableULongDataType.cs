using System;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации ulong?
    /// </summary>
    public class NullableULongDataType : SimpleNullableDataType<ulong>
    {
    }
}
