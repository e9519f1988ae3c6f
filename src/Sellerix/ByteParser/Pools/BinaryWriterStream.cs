/*
 * Pairs a MemoryStream with an initial capacity of 10240 bytes and a BinaryWriter over it for
 * pooled reuse. Flush pushes the writer's pending data into the stream before emptying it. ToArray
 * and WriteTo expose what has been written so far.
 */
using System;
using System.IO;

namespace Sellerix.ByteParser.Pools
{
    public class BinaryWriterStream : IDisposable
    {
        private readonly MemoryStream MemoryStream;
        public readonly BinaryWriter BinaryWriter;

        public BinaryWriterStream()
        {
            MemoryStream = new MemoryStream(10240);
            BinaryWriter = new BinaryWriter(MemoryStream);
        }

        public long Length => MemoryStream.Length;

        public void Flush()
        {
            // The writer is flushed first so that no pending bytes reach the stream after it has
            // been emptied.
            BinaryWriter.Flush();
            MemoryStream.Position = 0;
            MemoryStream.SetLength(0);
        }

        public byte[] ToArray()
        {
            return MemoryStream.ToArray();
        }

        public void WriteTo(Stream stream)
        {
            MemoryStream.WriteTo(stream);
        }
        
        public void Dispose()
        {
            if (MemoryStream != null)
            {
                MemoryStream.Close();
                MemoryStream.Dispose();
            }
            BinaryWriter?.Dispose();
        }
    }
}
