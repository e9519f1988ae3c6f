using System.Diagnostics.CodeAnalysis;
using Sellerix.ByteParser.DataTypes.Simple;

namespace Sellerix.ByteParser.DataTypes.Nullable
{
    /// <summary>
    /// Класс для сериализации simle nullable значений
    /// </summary>
    /// <typeparam name="T">Nullable тип</typeparam>
    public class SimpleNullableDataType<T> : BaseNullableDataType<T?, T> where T : struct
    {
        /// <inheritdoc />
        [return: NotNull]
        protected override T? Convert(T o)
        {
            // Wraps the value; the result always has a value.
            return o;
        }

        /// <inheritdoc />
        protected override T Convert(T? o)
        {
            // Null becomes default(T), for example 0 for int.
            return o.GetValueOrDefault();
        }
    }
}
