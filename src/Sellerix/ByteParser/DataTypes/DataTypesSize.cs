/*
 * Writes an integer length as a one-byte width tag followed by the value in the narrowest of Byte,
 * UShort or Int that can hold it, and reads it back by matching the tag. BytesCountForSize gives
 * the encoded length without writing anything.
 */
using System;
using System.IO;
using Sellerix.ByteParser.DataTypes.Simple;

namespace Sellerix.ByteParser.DataTypes
{
    public static class DataTypesSize
    {
        /// <summary>
        /// Order matters: WriteSize and BytesCountForSize take the first entry whose MaxValue fits,
        /// so the narrow types must come first.
        /// </summary>
        public static readonly ICollectionCount[] _sizeDataTypes =
        {
            BaseLibrary.Byte,
            BaseLibrary.UShort,
            BaseLibrary.Int
        };

        public static void WriteSize(BinaryWriter writer, int size)
        {
            foreach (var collectionSize in _sizeDataTypes)
            {
                if (collectionSize.MaxValue >= size)
                {
                    // The tag is the chosen type's Size, which ReadSize matches to pick the same
                    // type; e.g. a size above the Byte type's MaxValue moves on to UShort.
                    BaseLibrary.Byte.WriteData(writer, collectionSize.Size);
                    collectionSize.Write(writer, size);
                    break;
                }
            }
        }

        public static int ReadSize(BinaryReader reader)
        {
            var size = BaseLibrary.Byte.ReadData(reader);
            foreach (var collectionSize in _sizeDataTypes)
            {
                if (collectionSize.Size == size) return collectionSize.ReadNumber(reader);
            }

            // An unknown tag reads as 0 and consumes no value bytes.
            return 0;
        }

        public static int BytesCountForSize(int size)
        {
            foreach (var collectionSize in _sizeDataTypes)
            {
                if (collectionSize.MaxValue >= size)
                    return BaseLibrary.Byte.Size + collectionSize.Size;
            }

            throw new ArgumentException($"Unsupported size: {size}", nameof(size));
        }
    }
}
