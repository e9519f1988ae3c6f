/*
 * Pairs a growable MemoryStream with a BinaryReader over it so a pool can reuse both; Flush
 * rewinds and empties the stream before the object goes back to the pool.
 */
using System;
using System.IO;

namespace Sellerix.ByteParser.Pools
{
    internal class BinaryReaderStream : IDisposable
    {
        public readonly MemoryStream MemoryStream;
        public readonly BinaryReader BinaryReader;

        public BinaryReaderStream()
        {
            MemoryStream = new MemoryStream();
            BinaryReader = new BinaryReader(MemoryStream);
        }

        public void Flush()
        {
            MemoryStream.Position = 0;
            // SetLength(0) drops the previous bytes, so the next Write starts on an empty stream.
            MemoryStream.SetLength(0);
        }

        public void Dispose()
        {
            if (MemoryStream != null)
            {
                MemoryStream.Close();
                MemoryStream.Dispose();
            }
            BinaryReader?.Dispose();
        }
    }
}
