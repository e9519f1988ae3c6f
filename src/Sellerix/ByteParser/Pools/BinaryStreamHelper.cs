/*
 * Runs a read or write callback against a stream rented from the reader or writer pool, then
 * returns the stream and hands back the result. Write copies out the written bytes before it
 * returns the stream, whose flush would empty it. Read first copies the input bytes into the
 * rented stream and rewinds it.
 */
using System;
using System.IO;

namespace Sellerix.ByteParser.Pools
{
    internal static class BinaryStreamHelper
    {
        public static byte[] Write(Action<BinaryWriter> action)
        {
            return Write(action, (writer, actionState) =>
            {
                actionState(writer);
            });
        }

        /// <summary>
        /// The state is passed through to action, so the lambda needs no captured variables.
        /// </summary>
        public static byte[] Write<TState>(TState state, Action<BinaryWriter, TState> action)
        {
            var item = BinaryWriterStreamPool.Instance.GetObject();
            action(item.BinaryWriter, state);
            // ToArray must run before PutObject, because the pool's flush empties the stream.
            var bytes = item.ToArray();
            BinaryWriterStreamPool.Instance.PutObject(item);
            return bytes;
        }

        public static T Read<T>(byte[] bytes, Func<BinaryReader, T> action)
        {
            return Read(bytes, action, (reader, actionState) =>
            {
                return actionState(reader);
            });
        }

        public static T Read<T, TState>(byte[] bytes, TState state, Func<BinaryReader, TState, T> action)
        {
            var item = BinaryReaderStreamPool.Instance.GetObject();
            // Copies the whole array, so the callback reads from index 0 of bytes.
            item.MemoryStream.Write(bytes, 0, bytes.Length);
            item.MemoryStream.Position = 0;
            var value = action(item.BinaryReader, state);
            BinaryReaderStreamPool.Instance.PutObject(item);
            return value;
        }

        public static (T value, long position) Read<T>(byte[] bytes, Func<BinaryReader, T> action, int offset)
        {
            var item = BinaryReaderStreamPool.Instance.GetObject();
            // Only bytes from offset on are copied, so stream positions count from offset; adding
            // offset back gives an index into bytes, e.g. offset 3 plus 4 bytes read gives 7.
            item.MemoryStream.Write(bytes, offset, bytes.Length - offset);
            item.MemoryStream.Position = 0;
            var value = action(item.BinaryReader);
            var position = offset + item.MemoryStream.Position;
            BinaryReaderStreamPool.Instance.PutObject(item);
            return (value, position);
        }
    }
}
