using System;

namespace Sellerix.Extensions
{
    public static class StringExt
    {
        /// <summary>
        /// Reads an enum member's name or its number.
        /// </summary>
        public static T ParseToEnum<T>(this string value) where T : struct, Enum
        {
            return (T) Enum.Parse(typeof(T), value);
        }
    }
}
