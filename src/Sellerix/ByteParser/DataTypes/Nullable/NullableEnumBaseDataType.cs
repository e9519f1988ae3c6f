/*
 * Abstract nullable base that limits the underlying value to IConvertible structs and adds nothing
 * else.
 */
using System;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    public abstract class NullableEnumBaseDataType<T, TR> : BaseNullableDataType<T, TR>
        where TR : struct, IConvertible
    {
        protected NullableEnumBaseDataType()
        {
        }
    }
}
