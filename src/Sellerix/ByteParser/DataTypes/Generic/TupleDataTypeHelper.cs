/*
 * Maps a closed tuple type to the data type that serializes it. TryGetTupleDataType takes the open
 * generic definition of the given type and asks GetDataTypeType for the open ValueTupleDataType or
 * TupleDataType of the same arity. It then closes that type over the tuple's own type arguments.
 * Types that are not generic, or whose definition is not one of the sixteen listed ValueTuple and
 * Tuple shapes, yield false and a null result.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    public static class TupleDataTypeHelper
    {
        internal static bool TryGetTupleDataType(Type tupleType,
            [NotNullWhen(true)] out Type? dataType)
        {
            dataType = null;

            // Non-generic types, including the non-generic ValueTuple, are rejected here, before
            // GetGenericTypeDefinition would throw InvalidOperationException for them.
            if (!tupleType.IsGenericType)
            {
                return false;
            }

            var tupleDataType = GetDataTypeType(tupleType.GetGenericTypeDefinition());
            if (tupleDataType == null)
            {
                return false;
            }

            // The type arguments are copied in order: ValueTuple<int, string> gives
            // ValueTupleDataType<int, string>. For the eight-argument shapes, the last argument is
            // the nested rest type as it stands.
            dataType = tupleDataType.MakeGenericType(tupleType.GetGenericArguments());
            return true;
        }

        /// <summary>
        /// Expects an open definition. A closed type such as ValueTuple&lt;int&gt; equals none of
        /// the typeof checks below and returns null.
        /// </summary>
        internal static Type? GetDataTypeType(Type tupleType)
        {
            if (tupleType == typeof(ValueTuple<>))
            {
                return typeof(ValueTupleDataType<>);
            }
            
            if (tupleType == typeof(ValueTuple<,>))
            {
                return typeof(ValueTupleDataType<,>);
            }
            
            if (tupleType == typeof(ValueTuple<,,>))
            {
                return typeof(ValueTupleDataType<,,>);
            }
            
            if (tupleType == typeof(ValueTuple<,,,>))
            {
                return typeof(ValueTupleDataType<,,,>);
            }
            
            if (tupleType == typeof(ValueTuple<,,,,>))
            {
                return typeof(ValueTupleDataType<,,,,>);
            }
            
            if (tupleType == typeof(ValueTuple<,,,,,>))
            {
                return typeof(ValueTupleDataType<,,,,,>);
            }
            
            if (tupleType == typeof(ValueTuple<,,,,,,>))
            {
                return typeof(ValueTupleDataType<,,,,,,>);
            }
            
            if (tupleType == typeof(ValueTuple<,,,,,,,>))
            {
                return typeof(ValueTupleDataType<,,,,,,,>);
            }
            
            if (tupleType == typeof(Tuple<>))
            {
                return typeof(TupleDataType<>);
            }
            
            if (tupleType == typeof(Tuple<,>))
            {
                return typeof(TupleDataType<,>);
            }
            
            if (tupleType == typeof(Tuple<,,>))
            {
                return typeof(TupleDataType<,,>);
            }
            
            if (tupleType == typeof(Tuple<,,,>))
            {
                return typeof(TupleDataType<,,,>);
            }
            
            if (tupleType == typeof(Tuple<,,,,>))
            {
                return typeof(TupleDataType<,,,,>);
            }
            
            if (tupleType == typeof(Tuple<,,,,,>))
            {
                return typeof(TupleDataType<,,,,,>);
            }
            
            if (tupleType == typeof(Tuple<,,,,,,>))
            {
                return typeof(TupleDataType<,,,,,,>);
            }
            
            if (tupleType == typeof(Tuple<,,,,,,,>))
            {
                return typeof(TupleDataType<,,,,,,,>);
            }

            return null;
        }
    }
}
