/*
 * Declares the object-typed contract of a binary data type: read a value from a BinaryReader,
 * write one to a BinaryWriter, parse and format it as text, validate it and tell whether two
 * values differ. Code in the parser works through these members once it has the instance for a
 * Type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Sellerix.ByteParser.DataTypes
{
    public abstract class BaseDataType
    {
        [NotNull]
        public abstract object GetDefaultObject { get; }

        public abstract byte Size { get; }

        /// <summary>
        /// Set only by the constructor that takes a Type; the parameterless constructor leaves it
        /// null.
        /// </summary>
        public readonly Type GetSourceType;

        [return: NotNull]
        public abstract object ToObject(BinaryReader reader);

        public abstract void ToByteArray(BinaryWriter writer, object data);

        public abstract object? Parse(string? value);

        public abstract bool Validate(object? data);

        public abstract bool IsObjectsChanged(object? oldObj, object? newObj);

        [return: NotNull]
        public abstract string ToViewString(object? data);

        [return: NotNull]
        public abstract string ToEditString(object? data);

        protected BaseDataType()
        {
        }

        protected BaseDataType(Type getSourceType) : this()
        {
            GetSourceType = getSourceType;
        }
    }
}
