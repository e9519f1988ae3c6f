using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Sellerix.Extensions
{
    public static class TypeExt
    {
        /// <summary>
        /// The instance properties of the type that carry TAttribute, in the order that sort gives.
        /// The result is built once for each type and kept.
        /// </summary>
        public static CachedProperty<TAttribute>[] GetCachedProperties<TAttribute>(this Type type,
            Func<List<CachedProperty<TAttribute>>, List<CachedProperty<TAttribute>>> sort)
            where TAttribute : Attribute
        {
            return PropertiesCache<TAttribute>.Properties.GetOrAdd(type, t => sort(
                t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(p => p.IsDefined(typeof(TAttribute)))
                    .Select(p => new CachedProperty<TAttribute>(p, p.GetCustomAttribute<TAttribute>()!))
                    .ToList()).ToArray());
        }

        private static class PropertiesCache<TAttribute> where TAttribute : Attribute
        {
            public static readonly ConcurrentDictionary<Type, CachedProperty<TAttribute>[]> Properties =
                new ConcurrentDictionary<Type, CachedProperty<TAttribute>[]>();
        }
    }
}
