/*
 * Binds the untyped BaseDataType contract to one value type T. Each object-typed override casts
 * its argument and forwards to a typed member, and the constructor records typeof(T) as the source
 * type. Reading goes through ReadData, which checks the stream and falls back to DefaultObject
 * before it hands over to the subclass's Read. Writing and parsing forward to the abstract
 * WriteData and CustomParse.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.Extensions.Logging;

namespace Sellerix.ByteParser.DataTypes
{
    public abstract class BaseDataType<T> : BaseDataType
    {
        /// <summary>
        /// Text that Parse maps straight to DefaultObject without calling CustomParse.
        /// </summary>
        private const string Empty = "-";

        [NotNull]
        public abstract T DefaultObject { get; }

        [NotNull]
        public override object GetDefaultObject => DefaultObject;

        protected BaseDataType() : base(typeof(T))
        {
        }

        [return: NotNull]
        public T ReadData(BinaryReader reader)
        {
            var baseStream = reader.BaseStream;
            if (!baseStream.CanRead)
                return DefaultObject;

            var position = baseStream.Position;
            var length = baseStream.Length;

            // An unreadable stream, one already at its end, or one holding fewer than Size bytes
            // returns DefaultObject without reading; e.g. position 6, Size 4 and length 8 give 10
            // > 8, so nothing is read.
            if (position >= length)
                return DefaultObject;
            if (position + Size > length)
                return DefaultObject;

            // An exception from Read is logged, if InternalLog.Init has set a logger, and
            // swallowed, so a failed read yields DefaultObject and does not throw.
            try
            {
                return Read(reader);
            }
            catch (Exception e)
            {
                InternalLog.Logger?.LogError("{0}.ReadData exception: {1}", GetType().Name, e);
                return DefaultObject;
            }
        }

        [return: NotNull]
        protected abstract T Read(BinaryReader reader);

        [return: NotNull]
        public override object ToObject(BinaryReader reader) => ReadData(reader);

        public abstract void WriteData(BinaryWriter writer, [AllowNull] T data);

        /// <summary>
        /// The cast throws when data is not a T.
        /// </summary>
        public override void ToByteArray(BinaryWriter writer, object data)
            => WriteData(writer, (T) data);

        public abstract T? CustomParse(string? value);

        public override object? Parse(string? value)
            => value == Empty ? DefaultObject : CustomParse(value);

        /// <summary>
        /// Only the runtime type is checked; null never passes, because null is not a T.
        /// </summary>
        public override bool Validate(object? data)
            => data is T;

        public virtual bool IsObjectsChanged([AllowNull] T oldObj, [AllowNull] T newObj)
        {
            // Two nulls count as unchanged and a single null as changed; otherwise T's Equals
            // decides.
            if (newObj == null)
                return oldObj != null;
            return !newObj.Equals(oldObj);
        }

        public override bool IsObjectsChanged(object? oldObj, object? newObj)
        {
            var oldIsNull = oldObj == null;
            var newIsNull = newObj == null;

            // The null cases are settled before the casts, so the typed overload only sees pairs
            // where both values are present.
            if (oldIsNull && newIsNull) return false;
            if (oldIsNull || newIsNull) return true;

            return IsObjectsChanged((T) oldObj, (T) newObj);
        }

        [return: NotNull]
        public virtual string ToViewString([AllowNull] T data) => data?.ToString() ?? "";

        /// <summary>
        /// Casting null to a non-nullable value type T throws, so null is formatted as "" only for
        /// reference or nullable T.
        /// </summary>
        [return: NotNull]
        public override string ToViewString(object? data) => ToViewString((T) data);

        [return: NotNull]
        public virtual string ToEditString([AllowNull] T data) => data?.ToString() ?? "";

        [return: NotNull]
        public override string ToEditString(object? data) => ToEditString((T) data);
    }
}
