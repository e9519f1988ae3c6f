using System;

namespace Sellerix.ByteParser.DataTypes.Array
{
    /// <summary>
    /// Guid array written item by item, since Guid is no primitive that a block copy takes.
    /// </summary>
    public sealed class GuidArrayDataType : ArrayDataType<Guid, Guid[]>
    {
        protected override Guid[] Create(ushort count) => new Guid[count];
    }
}
