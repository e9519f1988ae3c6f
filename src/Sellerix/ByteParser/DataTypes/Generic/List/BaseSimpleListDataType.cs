/*
 * Lists of primitive numbers, moved as raw bytes. Buffer.BlockCopy copies between the element
 * array and a byte block, with ValueDataType.Size as the element width in bytes. The element type
 * here is T itself, replacing the lookup in the base constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic.List
{
    [Preserve]
    public abstract class BaseSimpleListDataType<T> : BaseListDataType<List<T>>
    {
        /// <summary>
        /// The private _items array of List&lt;T&gt; gives the backing storage without copying; its
        /// length can exceed Count, so only Count elements are used.
        /// </summary>
        private FieldInfo _fieldListItems;
        protected BaseSimpleListDataType()
        {
            ValueDataType = BaseLibrary.GetValue<T>();
            _fieldListItems = typeof(List<T>).GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        protected sealed override List<T> ReadList(BinaryReader reader, int count)
        {
            if (count < 0)
                throw new InvalidDataException($"List size {count} is negative.");
            // Computed in long so a large count cannot overflow: 1000 ints need 4000 bytes. On a
            // seekable stream that figure is checked against the bytes left before any allocation.
            long vByteCount = (long)count * ValueDataType.Size;
            Stream vBaseStream = reader.BaseStream;
            if (vByteCount > int.MaxValue || (vBaseStream.CanSeek && vByteCount > vBaseStream.Length - vBaseStream.Position))
                throw new EndOfStreamException($"List size {count} exceeds the available data.");
            // ReadBytes returns fewer bytes at the end of a stream; BlockCopy then copies only
            // those, and the remaining elements stay zero.
            byte[] vBlock = reader.ReadBytes((int)vByteCount);
            T[] vResultArray = new T[count];
            System.Buffer.BlockCopy(vBlock, 0, vResultArray, 0, vBlock.Length);
            return new List<T>(vResultArray);
        }

        protected sealed override void WriteList(BinaryWriter writer, List<T> data)
        {
            T[] vItemsArray = (T[])_fieldListItems.GetValue(data);
            // Count times Size, e.g. 3 shorts give 6 bytes, even though the backing array may be
            // longer.
            byte[] vBlock = new byte[data.Count * ValueDataType.Size];
            System.Buffer.BlockCopy(vItemsArray, 0, vBlock, 0, vBlock.Length);
            writer.Write(vBlock);
        }
    }

    public sealed class ByteListDataType : BaseSimpleListDataType<byte>
    {
    }

    public sealed class SByteListDataType : BaseSimpleListDataType<sbyte>
    {
    }

    public sealed class ShortListDataType : BaseSimpleListDataType<short>
    {
    }

    public sealed class UShortListDataType : BaseSimpleListDataType<ushort>
    {
    }

    public sealed class IntListDataType : BaseSimpleListDataType<int>
    {
    }

    public sealed class UIntListDataType : BaseSimpleListDataType<uint>
    {
    }

    public sealed class LongListDataType : BaseSimpleListDataType<long>
    {
    }
    public sealed class ULongListDataType : BaseSimpleListDataType<ulong>
    {
    }

    public sealed class FloatListDataType : BaseSimpleListDataType<float>
    {
    }

    public sealed class DoubleListDataType : BaseSimpleListDataType<double>
    {
    }

    /// <summary>
    /// Written item by item, since Guid is no primitive that a block copy takes.
    /// </summary>
    public sealed class GuidListDataType : ListStrongDataType<Guid>
    {
    }
}
