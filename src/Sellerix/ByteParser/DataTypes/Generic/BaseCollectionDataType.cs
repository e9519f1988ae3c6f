/*
 * Base for collection data types that turn a collection into text through one abstract formatter.
 * ToViewString and ToEditString differ only in which separator property they pass to it. By
 * default, parsed text is split on CR and LF, and Size is fixed at 2.
 */
using System.Collections;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    public abstract class BaseCollectionDataType<T> : BaseDataType<T>
        where T : ICollection
    {
        protected abstract string ToViewStringSeparator { get; }
        
        protected abstract string ToEditStringSeparator { get; }
        
        protected abstract string ToCustomString(T data, string separator);
        
        protected virtual char[] CustomParseSplitChars => new[] {'\r', '\n'};
        
        /// <inheritdoc />
        public override byte Size => 2;

        /// <inheritdoc />
        public override string ToViewString(T data)
        {
            return ToCustomString(data, ToViewStringSeparator);
        }

        public override string ToEditString(T data)
        {
            return ToCustomString(data, ToEditStringSeparator);
        }
    }
}
