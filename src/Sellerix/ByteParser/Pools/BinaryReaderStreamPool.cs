/*
 * Shared singleton pool of BinaryReaderStream objects. New ones are created empty and returned
 * ones are flushed before they are stored, so a rented stream starts with no bytes.
 */
namespace Sellerix.ByteParser.Pools
{
    internal class BinaryReaderStreamPool : ObjectPool<BinaryReaderStream>
    {
        public static readonly BinaryReaderStreamPool Instance = new BinaryReaderStreamPool();

        private BinaryReaderStreamPool() : this(ObjectGenerator, ObjectBeforePush)
        {
        }

        private BinaryReaderStreamPool(
            System.Func<BinaryReaderStream> objectGenerator,
            System.Action<BinaryReaderStream> objectBeforePush) : base(objectGenerator, objectBeforePush)
        {
        }

        /// <summary>
        /// Runs on every PutObject, even when the pool is full and the object is then dropped.
        /// </summary>
        private static void ObjectBeforePush(BinaryReaderStream obj)
        {
            obj.Flush();
        }

        private static BinaryReaderStream ObjectGenerator()
        {
            return new BinaryReaderStream();
        }
    }
}
