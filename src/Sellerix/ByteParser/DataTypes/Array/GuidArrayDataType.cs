using System;

namespace Sellerix.ByteParser.DataTypes.Array
{
    /// <summary>
    /// Block-copied Guid array.
    /// </summary>
    public sealed class GuidArrayDataType : BaseSimpleArrayDataType<Guid>
    {
    }
}
