using System;
using System.Threading;
using Sellerix.Runtime;

namespace Sellerix.ByteParser.Pools
{
    /// <summary>
    /// Generic implementation of object pooling pattern with predefined pool size limit. The main
    /// purpose is that limited number of frequently used objects can be kept in the pool for
    /// further recycling.
    ///
    /// Notes:
    /// 1) it is not the goal to keep all returned objects. Pool is not meant for storage. If there
    ///    is no space in the pool, extra returned objects will be dropped.
    ///
    /// 2) it is implied that if object was obtained from a pool, the caller will return it back in
    ///    a relatively short time. Keeping checked out objects for long durations is ok, but
    ///    reduces usefulness of pooling. Just new up your own.
    ///
    /// Not returning objects to the pool in not detrimental to the pool's work, but is a bad practice.
    /// Rationale: if there is no intent for reusing the object, there is no point in using
    /// the pool. Just new up the object.
    ///
    /// Storage is implemented as array of pool size length minus one, next to the first element.
    ///
    /// The first element of the pool is handled specially. An object has tendency to be allocated and released
    /// very often. The first element can be accessed without array lookup (and array is not reloaded)..
    /// </summary>
    public class ObjectPool<T> : IDisposable where T : class , IDisposable
    {
        // we will cheat a bit here for performance
        private T _firstObject;

        /// <summary>
        /// Always assigned in the constructor.
        /// </summary>
        private Wrapper[]? _objects;

        private readonly Func<T> _objectGenerator;

        private readonly Action<T> _objectBeforePush;

        /// <summary>
        /// The capacity includes the first slot. For example, 8 processors on .NET gives 128 pooled
        /// objects.
        /// </summary>
        private static readonly int DefaultPoolSizeForCurrentRuntime = RuntimeHelpers.Platform switch
        {
            RuntimePlatform.DotNet => Environment.ProcessorCount * 16,
            RuntimePlatform.Mono => Environment.ProcessorCount * 4,
            RuntimePlatform.Wasm => 8,
            _ => 16
        };

        private struct Wrapper
        {
            public T Object;
        }

        protected ObjectPool(Func<T> objectGenerator, Action<T> objectBeforePush)
            : this(objectGenerator, objectBeforePush, DefaultPoolSizeForCurrentRuntime)
        {
        }

        protected ObjectPool(Func<T> objectGenerator, Action<T> objectBeforePush, int capacity)
        {
            _objectGenerator = objectGenerator ?? throw new ArgumentNullException(nameof(objectGenerator));
            _objectBeforePush = objectBeforePush ?? throw new ArgumentNullException(nameof(objectBeforePush));

            // All capacity objects are created up front. capacity must be at least 1, since 0
            // gives a negative array length and throws.
            _firstObject = _objectGenerator();
            _objects = new Wrapper[capacity - 1];

            for (int i = 0; i < capacity - 1; i++)
            {
                _objects[i].Object = _objectGenerator();
            }
        }

        public T GetObject()
        {
            // PERF: Examine the first element. If that fails, GetObjectSlow
            var instance = _firstObject;
            if (instance != null)
            {
                // Taking the slot with CompareExchange to null means two threads can never receive
                // the same instance. The loser falls through to the slow path.
                if (Interlocked.CompareExchange(ref _firstObject, null, instance) == instance)
                {
                    return instance;
                }
            }

            return GetObjectSlow();

            T GetObjectSlow()
            {
                var items = _objects;
                for (int i = 0; i < items.Length; i++)
                {
                    instance = items[i].Object;
                    if (instance != null)
                    {
                        if (Interlocked.CompareExchange(ref items[i].Object, null, instance) == instance)
                        {
                            return instance;
                        }
                    }
                }

                // When every slot is empty a fresh object is made. Returning it later may store
                // it.
                return _objectGenerator();
            }
        }

        public void PutObject(T item)
        {
            // The reset runs before any slot is tried, so stored objects are always already reset.
            _objectBeforePush(item);
            // Checking for null first skips the interlocked call when the first slot is taken.
            if ((_firstObject == null) && (Interlocked.CompareExchange(ref _firstObject, item, null) == null))
                return;

            PutObjectSlow(item);

            void PutObjectSlow(T instance)
            {
                var items = _objects;
                for (int i = 0; i < items.Length; i++)
                {
                    // The item goes into the first empty slot. If there is none it is dropped
                    // without being disposed.
                    if (Interlocked.CompareExchange(ref items[i].Object, instance, null) == null)
                    {
                        return;
                    }
                }
            }
        }

        public void Dispose()
        {
            // Disposes only the objects held in the array slots. _firstObject and objects checked
            // out at the time are not disposed here.
            foreach (var t in _objects!)
            {
                t.Object?.Dispose();
            }
        }
    }
}
