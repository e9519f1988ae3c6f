/*
 * Turns ValueTuple values of one to seven items, plus the eight-parameter form whose last part is
 * a nested struct, into bytes and back, and parses them from text. Each class gets one data type
 * per item from BaseLibrary.GetValue when an instance is built and calls them in Item1-first order
 * for writing, reading and parsing, so a tuple's bytes are its items' bytes end to end. Because
 * these tuples are structs there is no null case: DefaultObject is the default value, whose items
 * are each type's default. The eight-parameter class treats Rest as one more item, handled by the
 * data type for TRest.
 */
using System;
using System.IO;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    /// <inheritdoc />
    [Preserve]
    public class ValueTupleDataType<T1>
        : BaseDataType<ValueTuple<T1>>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc />
        public override ValueTuple<T1> DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => DataType1.Size;

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, ValueTuple<T1> data)
        {
            // A ValueTuple cannot be null, so nothing is replaced before writing; a default tuple
            // simply passes default(T1) to DataType1.
            DataType1.WriteData(writer, data.Item1);
        }

        /// <inheritdoc />
        protected override ValueTuple<T1> Read(BinaryReader reader)
        {
            // C# has no tuple literal for a single element, so the one-item ValueTuple is built
            // with its constructor.
            return new ValueTuple<T1>(DataType1.ReadData(reader));
        }

        /// <inheritdoc />
        public override ValueTuple<T1> CustomParse(string value)
        {
            // "(8)" becomes "8", and "8" with no parentheses is left as it is, so both forms parse
            // the same.
            value = value.Trim('(', ')');

            // With one item, a text like "(8,9)" still parses: the split yields "8" and "9", and
            // only "8" is used.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // A text with no non-empty piece, such as "(,)", trims to "," and splits to nothing,
            // so split[0] throws IndexOutOfRangeException.
            return new ValueTuple<T1>(
                DataType1.CustomParse(split[0])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class ValueTupleDataType<T1, T2>
        : BaseDataType<(T1, T2)>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc />
        public override (T1, T2) DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, (T1, T2) data)
        {
            // The tuple arrives by value, so nothing done with data here can change the caller's
            // tuple variable.
            DataType1.WriteData(writer, data.Item1);
            // Item2's bytes follow Item1's directly, with no separator or length between them.
            DataType2.WriteData(writer, data.Item2);
        }

        /// <inheritdoc />
        protected override (T1, T2) Read(BinaryReader reader)
        {
            // The tuple literal's elements are evaluated left to right, so Item1's ReadData
            // consumes its bytes before Item2's, matching WriteData.
            return (
                DataType1.ReadData(reader),
                DataType2.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override (T1, T2) CustomParse(string value)
        {
            value = value.Trim('(', ')');

            // "(true,5)" gives pieces "true" and "5", one for each item type's parser.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Fewer than two non-empty pieces, as in "(true,)", makes split[1] throw after Item1
            // has already been parsed.
            return (
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class ValueTupleDataType<T1, T2, T3>
        : BaseDataType<(T1, T2, T3)>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();

        /// <inheritdoc />
        public override (T1, T2, T3) DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, (T1, T2, T3) data)
        {
            DataType1.WriteData(writer, data.Item1);
            DataType2.WriteData(writer, data.Item2);
            // Item3 is the last write, so the next value the caller writes starts directly after
            // it.
            DataType3.WriteData(writer, data.Item3);
        }

        /// <inheritdoc />
        protected override (T1, T2, T3) Read(BinaryReader reader)
        {
            // Returns a new tuple value with ReadData called once per item, Item1 first.
            return (
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override (T1, T2, T3) CustomParse(string value)
        {
            // Only parentheses are trimmed; a text like "[1,2,3]" keeps its brackets, which stay
            // on the first and last pieces.
            value = value.Trim('(', ')');

            // RemoveEmptyEntries means "(1,,2,3)" yields three pieces, not four, so "2" and "3"
            // become the texts for Item2 and Item3.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return (
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1]),
                DataType3.CustomParse(split[2])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class ValueTupleDataType<T1, T2, T3, T4>
        : BaseDataType<(T1, T2, T3, T4)>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();

        /// <inheritdoc />
        public override (T1, T2, T3, T4) DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size + DataType4.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, (T1, T2, T3, T4) data)
        {
            // Each call gets the item's value from the struct, so the item types never see the
            // tuple itself.
            DataType1.WriteData(writer, data.Item1);
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            DataType4.WriteData(writer, data.Item4);
        }

        /// <inheritdoc />
        protected override (T1, T2, T3, T4) Read(BinaryReader reader)
        {
            // Items are read in the order they appear in the literal, which is the order WriteData
            // wrote them.
            return (
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override (T1, T2, T3, T4) CustomParse(string value)
        {
            // "(1,2,3,4)" becomes "1,2,3,4" here.
            value = value.Trim('(', ')');

            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // split[0] to split[3] must all exist; pieces after the fourth are ignored.
            return (
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1]),
                DataType3.CustomParse(split[2]),
                DataType4.CustomParse(split[3])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class ValueTupleDataType<T1, T2, T3, T4, T5>
        : BaseDataType<(T1, T2, T3, T4, T5)>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();

        /// <inheritdoc />
        public override (T1, T2, T3, T4, T5) DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size
                                    + DataType4.Size + DataType5.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, (T1, T2, T3, T4, T5) data)
        {
            DataType1.WriteData(writer, data.Item1);
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            DataType4.WriteData(writer, data.Item4);
            // If a write throws partway, the earlier items are already in the writer and the tuple
            // is only partly written.
            DataType5.WriteData(writer, data.Item5);
        }

        /// <inheritdoc />
        protected override (T1, T2, T3, T4, T5) Read(BinaryReader reader)
        {
            // Five sequential ReadData calls, one per item type, leave the stream positioned right
            // after Item5.
            return (
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader),
                DataType5.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override (T1, T2, T3, T4, T5) CustomParse(string value)
        {
            value = value.Trim('(', ')');

            // "(a, b,c,d,e)" gives "a", " b", "c", "d" and "e"; the space before b is handed to
            // DataType2.CustomParse unchanged.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // A missing fifth piece makes split[4] throw, after the first four items have been
            // parsed.
            return (
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1]),
                DataType3.CustomParse(split[2]),
                DataType4.CustomParse(split[3]),
                DataType5.CustomParse(split[4])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class ValueTupleDataType<T1, T2, T3, T4, T5, T6>
        : BaseDataType<(T1, T2, T3, T4, T5, T6)>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();

        /// <inheritdoc />
        public override (T1, T2, T3, T4, T5, T6) DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size
                                    + DataType4.Size + DataType5.Size + DataType6.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, (T1, T2, T3, T4, T5, T6) data)
        {
            DataType1.WriteData(writer, data.Item1);
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            DataType4.WriteData(writer, data.Item4);
            DataType5.WriteData(writer, data.Item5);
            // Item6 is the last write; Read must take exactly these six items, in this order, to
            // stay in step with the stream.
            DataType6.WriteData(writer, data.Item6);
        }

        /// <inheritdoc />
        protected override (T1, T2, T3, T4, T5, T6) Read(BinaryReader reader)
        {
            // The six-element literal is evaluated left to right, so the stream is consumed from
            // Item1 to Item6.
            return (
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader),
                DataType5.ReadData(reader),
                DataType6.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override (T1, T2, T3, T4, T5, T6) CustomParse(string value)
        {
            value = value.Trim('(', ')');

            // "(1,2,3,4,5,6)" gives six pieces; a seventh piece would be ignored.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Each piece goes to exactly one item parser, matched by its position after empty
            // pieces are dropped.
            return (
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1]),
                DataType3.CustomParse(split[2]),
                DataType4.CustomParse(split[3]),
                DataType5.CustomParse(split[4]),
                DataType6.CustomParse(split[5])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class ValueTupleDataType<T1, T2, T3, T4, T5, T6, T7>
        : BaseDataType<(T1, T2, T3, T4, T5, T6, T7)>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T7> DataType7 = BaseLibrary.GetValue<T7>();

        /// <inheritdoc />
        public override (T1, T2, T3, T4, T5, T6, T7) DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size
                                    + DataType4.Size + DataType5.Size + DataType6.Size + DataType7.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, (T1, T2, T3, T4, T5, T6, T7) data)
        {
            DataType1.WriteData(writer, data.Item1);
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            DataType4.WriteData(writer, data.Item4);
            DataType5.WriteData(writer, data.Item5);
            DataType6.WriteData(writer, data.Item6);
            // After Item7 nothing is written, unlike the eight-parameter class, which also writes
            // Rest.
            DataType7.WriteData(writer, data.Item7);
        }

        /// <inheritdoc />
        protected override (T1, T2, T3, T4, T5, T6, T7) Read(BinaryReader reader)
        {
            // A seven-element literal still becomes a plain seven-item ValueTuple, read Item1
            // first.
            return (
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader),
                DataType5.ReadData(reader),
                DataType6.ReadData(reader),
                DataType7.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override (T1, T2, T3, T4, T5, T6, T7) CustomParse(string value)
        {
            value = value.Trim('(', ')');

            // Seven non-empty pieces are needed here, one per item; "(1,2,3,4,5,6,7)" gives
            // exactly seven.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // If any item parser throws, the items after it are not parsed and no tuple is
            // returned.
            return (
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1]),
                DataType3.CustomParse(split[2]),
                DataType4.CustomParse(split[3]),
                DataType5.CustomParse(split[4]),
                DataType6.CustomParse(split[5]),
                DataType7.CustomParse(split[6])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class ValueTupleDataType<T1, T2, T3, T4, T5, T6, T7, TRest>
        : BaseDataType<ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest>>
        where TRest : struct
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T7> DataType7 = BaseLibrary.GetValue<T7>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<TRest> DataType8 = BaseLibrary.GetValue<TRest>();

        /// <inheritdoc />
        public override ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> DefaultObject => default;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size
                                + DataType4.Size + DataType5.Size + DataType6.Size + DataType7.Size
                                + DataType8.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> data)
        {
            // Item1 to Item7 are written the same way as in the seven-item class; Rest is written
            // only after them.
            DataType1.WriteData(writer, data.Item1);
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            DataType4.WriteData(writer, data.Item4);
            DataType5.WriteData(writer, data.Item5);
            DataType6.WriteData(writer, data.Item6);
            DataType7.WriteData(writer, data.Item7);
            // Rest is a whole nested struct handled by the data type for TRest, so its bytes are
            // whatever that type writes, placed after Item7's.
            DataType8.WriteData(writer, data.Rest);
        }

        /// <inheritdoc />
        protected override ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> Read(BinaryReader reader)
        {
            // Rest is read last, matching where WriteData put it, and the eight values are passed
            // to the ValueTuple constructor in item order.
            return new ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest>(
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader),
                DataType5.ReadData(reader),
                DataType6.ReadData(reader),
                DataType7.ReadData(reader),
                DataType8.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> CustomParse(string value)
        {
            // "(1,2,3,4,5,6,7,8,9)" becomes "1,2,3,4,5,6,7,8,9", with no parentheses left around
            // the part meant for Rest.
            value = value.Trim('(', ')');

            // For "1,2,3,4,5,6,7,8,9" this gives nine pieces; Item1 to Item7 take "1" to "7", and
            // Join(",", split, 7, 2) hands "8,9" to the TRest parser. Empty pieces are already
            // gone, so "…,7,8,,9" also rejoins as "8,9". With exactly seven pieces the count is 0
            // and Join passes an empty string to the TRest parser.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Rest is parsed from the eighth piece and all pieces after it, joined again.
            return new ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest>(
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1]),
                DataType3.CustomParse(split[2]),
                DataType4.CustomParse(split[3]),
                DataType5.CustomParse(split[4]),
                DataType6.CustomParse(split[5]),
                DataType7.CustomParse(split[6]),
                DataType8.CustomParse(string.Join(",", split, 7, split.Length - 7))
            );
        }
    }
}
