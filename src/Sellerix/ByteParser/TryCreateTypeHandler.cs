/*
 * Delegate that takes a Type, returns a bool and gives a BaseDataType through an out parameter.
 */
using Sellerix.ByteParser.DataTypes;

namespace Sellerix.ByteParser
{
    public delegate bool TryCreateTypeHandler(System.Type type, out BaseDataType baseDataType);
}
