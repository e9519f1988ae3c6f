/*
 * Public singleton pool of BinaryWriterStream objects that BinaryStreamHelper.Write rents from.
 * Returned streams are flushed and emptied before they are stored, so each rent begins with an
 * empty stream.
 */
namespace Sellerix.ByteParser.Pools
{
    public class BinaryWriterStreamPool : ObjectPool<BinaryWriterStream>
    {
        public static readonly BinaryWriterStreamPool Instance = new BinaryWriterStreamPool();

        private BinaryWriterStreamPool() : this(ObjectGenerator, ObjectBeforePush)
        {
        }

        private BinaryWriterStreamPool(
            System.Func<BinaryWriterStream> objectGenerator,
            System.Action<BinaryWriterStream> objectBeforePush) : base(objectGenerator, objectBeforePush)
        {
        }

        /// <summary>
        /// Runs on every PutObject, even when all slots are full and the stream is then dropped.
        /// </summary>
        private static void ObjectBeforePush(BinaryWriterStream obj)
        {
            obj.Flush();
        }

        private static BinaryWriterStream ObjectGenerator()
        {
            return new BinaryWriterStream();
        }
    }
}
