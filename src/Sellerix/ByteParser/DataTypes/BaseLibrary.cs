using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Sellerix.ByteParser.DataTypes.Array;
using Sellerix.ByteParser.DataTypes.Array2D;
using Sellerix.ByteParser.DataTypes.Generic;
using Sellerix.ByteParser.DataTypes.Generic.DTO;
using Sellerix.ByteParser.DataTypes.Generic.List;
using Sellerix.ByteParser.DataTypes.Nullable;
using Sellerix.ByteParser.DataTypes.Simple;
using Sellerix.Types.Interfaces;
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes
{
    /// <summary>
    /// The registry of data types: gives the one handler of each type, built on first request.
    /// </summary>
    public static class BaseLibrary
    {
        public static readonly ByteDataType Byte = new ByteDataType();
        public static readonly UShortDataType UShort = new UShortDataType();
        public static readonly IntDataType Int = new IntDataType();
        public static readonly ShortDataType Short = new ShortDataType();
        public static readonly LongDataType Long = new LongDataType();
        public static readonly StringDataType String = new StringDataType();

        private static readonly ConcurrentDictionary<Type, BaseDataType> DataTypes = new ConcurrentDictionary<Type, BaseDataType>(
            new Dictionary<Type, BaseDataType>
            {
                { typeof(byte), Byte },
                { typeof(ushort), UShort },
                { typeof(int), Int },
                { typeof(short), Short },
                { typeof(long), Long },
                { typeof(string), String }
            });

        private static readonly ConcurrentDictionary<string, Type> TypeNames = new ConcurrentDictionary<string, Type>();

        private static readonly ConcurrentQueue<TryCreateTypeHandler> TypeHandlers = new ConcurrentQueue<TryCreateTypeHandler>();

        /// <summary>
        /// The name part of the handlers of each type that has its own: "Int" gives IntDataType,
        /// NullableIntDataType, IntArrayDataType, IntArray2DDataType and IntListDataType where they exist.
        /// </summary>
        private static readonly Dictionary<Type, string> HandlerNames = new Dictionary<Type, string>
        {
            { typeof(bool), "Boolean" },
            { typeof(byte), "Byte" },
            { typeof(sbyte), "SByte" },
            { typeof(short), "Short" },
            { typeof(ushort), "UShort" },
            { typeof(int), "Int" },
            { typeof(uint), "UInt" },
            { typeof(long), "Long" },
            { typeof(ulong), "ULong" },
            { typeof(float), "Float" },
            { typeof(double), "Double" },
            { typeof(Guid), "Guid" },
            { typeof(string), "String" },
            { typeof(Date), "Date" },
            { typeof(ColorType), "Color" },
            { typeof(ImageType), "Image" }
        };

        public static BaseDataType<T> GetValue<T>() => (BaseDataType<T>) GetValue(typeof(T));

        /// <summary>
        /// The handler is built outside any lock, since handlers ask for their element handlers while
        /// they are built; when two threads build one at once, the first one stored is kept.
        /// </summary>
        public static BaseDataType GetValue(Type type)
        {
            if (DataTypes.TryGetValue(type, out var dataType)) return dataType;
            return DataTypes.GetOrAdd(type, Create(type));
        }

        /// <summary>
        /// Finds a renamed or moved type under its old name, "Full.Type.Name, AssemblyName".
        /// </summary>
        public static void RegisterTypeName(string fullName, Type type) => TypeNames[fullName] = type;

        public static bool TryGetRegisteredType(string fullName, out Type type) => TypeNames.TryGetValue(fullName, out type!);

        /// <summary>
        /// Registered handlers are asked first, in order, for each type that has no handler yet.
        /// </summary>
        public static void RegisterTypeHandler(TryCreateTypeHandler handler) => TypeHandlers.Enqueue(handler);

        private static BaseDataType Create(Type type)
        {
            foreach (var handler in TypeHandlers)
            {
                if (handler(type, out var baseDataType)) return baseDataType;
            }

            var handlerType = GetHandlerType(type)
                              ?? throw new NotSupportedException($"Type '{type.FullName}' has no data type handler.");
            return (BaseDataType) Activator.CreateInstance(handlerType);
        }

        private static Type? GetHandlerType(Type type)
        {
            if (HandlerNames.ContainsKey(type)) return Named("Simple.{0}DataType", type);
            if (type.IsEnum) return typeof(EnumDataType<>).MakeGenericType(type);

            var nullableType = System.Nullable.GetUnderlyingType(type);
            if (nullableType != null)
                return Named("Nullable.Nullable{0}DataType", nullableType) ?? typeof(SimpleNullableDataType<>).MakeGenericType(nullableType);

            if (type.IsArray)
            {
                var elementType = type.GetElementType()!;
                if (type == elementType.MakeArrayType())
                    return Named("Array.{0}ArrayDataType", elementType) ?? typeof(GenericArrayDataType<>).MakeGenericType(elementType);
                if (type.GetArrayRank() == 2)
                    return Named("Array2D.{0}Array2DDataType", elementType) ?? typeof(BaseSimpleArray2DDataType<>).MakeGenericType(elementType);
                return null;
            }

            if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                var arguments = type.GetGenericArguments();
                if (definition == typeof(List<>))
                    return Named("Generic.List.{0}ListDataType", arguments[0]) ?? typeof(ListStrongDataType<>).MakeGenericType(arguments);
                if (definition == typeof(Dictionary<,>)) return typeof(DictionaryStrongDataType<,>).MakeGenericType(arguments);
                if (TupleDataTypeHelper.TryGetTupleDataType(type, out var tupleDataType)) return tupleDataType;
                if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    if (typeof(IList).IsAssignableFrom(type)) return typeof(ListDataType<>).MakeGenericType(type);
                    if (typeof(IDictionary).IsAssignableFrom(type)) return typeof(DictionaryDataType<>).MakeGenericType(type);
                    if (typeof(IRange).IsAssignableFrom(type)) return typeof(RangeDataType<>).MakeGenericType(type);
                    if (typeof(IVector2).IsAssignableFrom(type)) return typeof(Vector2DataType<>).MakeGenericType(type);
                }
            }

            if (typeof(IBaseDTO).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return typeof(IInheritedDTODataType<>).MakeGenericType(type);
                return (type.IsValueType ? typeof(IBaseDTOValueDataType<>) : typeof(IBaseDTORefDataType<>)).MakeGenericType(type);
            }

            if (type == typeof(object) || type.IsAbstract) return typeof(ObjectDataType<>).MakeGenericType(type);
            return null;
        }

        /// <summary>
        /// The handler class of this assembly named by the format, where the type has one.
        /// </summary>
        private static Type? Named(string format, Type type)
        {
            return HandlerNames.TryGetValue(type, out var name)
                ? typeof(BaseLibrary).Assembly.GetType(typeof(BaseLibrary).Namespace + "." + string.Format(format, name))
                : null;
        }
    }
}
