using System;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации Guid?
    /// </summary>
    public class NullableGuidDataType : SimpleNullableDataType<Guid>
    {
    }
}
