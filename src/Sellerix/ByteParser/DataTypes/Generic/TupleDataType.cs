/*
 * Turns reference Tuple values of one to seven items into bytes and back, and parses them from
 * text, by handing each item to the data type BaseLibrary.GetValue returns for its type; each
 * class fetches these once per instance into readonly fields. WriteData and Read walk the items in
 * the same order, Item1 first, so a tuple's bytes are its items' bytes end to end. Since WriteData
 * swaps a null tuple for one made of item defaults, a null written and read back returns as a
 * tuple of defaults, not null, even though DefaultObject is null. CustomParse strips parentheses,
 * splits on commas and parses one piece per item.
 */
using System;
using System.IO;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    /// <inheritdoc />
    [Preserve]
    public class TupleDataType<T1>
        : BaseDataType<Tuple<T1>>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc />
        public override Tuple<T1> DefaultObject => null;

        /// <inheritdoc />
        public override byte Size => DataType1.Size;

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Tuple<T1> data)
        {
            // A null tuple is written as its items' defaults, so the values after it stay in step.
            data ??= Tuple.Create(DataType1.DefaultObject);
            // With one item, a non-null tuple's bytes are exactly Item1's bytes, so writing a
            // Tuple<T1> gives the same output as writing its bare T1 value with DataType1.
            DataType1.WriteData(writer, data.Item1);
        }

        /// <inheritdoc />
        protected override Tuple<T1> Read(BinaryReader reader)
        {
            // A fresh tuple is built around the one item read; the stream holds no null marker, so
            // the result is never null.
            return new Tuple<T1>(DataType1.ReadData(reader));
        }

        /// <inheritdoc />
        public override Tuple<T1> CustomParse(string value)
        {
            // Trim removes every leading and trailing parenthesis, not just one pair, so "((5))"
            // becomes "5"; whitespace is not trimmed, so " (5) " is left unchanged because its
            // ends are spaces.
            value = value.Trim('(', ')');

            // RemoveEmptyEntries drops empty pieces, so "(,7)" trims to ",7" and yields the single
            // piece "7"; any pieces after the first are ignored here.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // A text with no non-empty piece, such as "()", leaves split empty, and split[0]
            // throws IndexOutOfRangeException before DataType1 is called.
            return new Tuple<T1>(DataType1.CustomParse(split[0]));
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class TupleDataType<T1, T2>
        : BaseDataType<Tuple<T1, T2>>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc />
        public override Tuple<T1, T2> DefaultObject => null;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2> data)
        {
            // A null tuple is written as its items' defaults, so the values after it stay in step.
            data ??= Tuple.Create(DataType1.DefaultObject, DataType2.DefaultObject);
            // Items are written in order, and Read depends on that order.
            DataType1.WriteData(writer, data.Item1);
            // Item2's bytes start right where Item1's end, so a reader can locate Item2 only by
            // first reading Item1 with the same item type.
            DataType2.WriteData(writer, data.Item2);
        }

        /// <inheritdoc />
        protected override Tuple<T1, T2> Read(BinaryReader reader)
        {
            // C# evaluates constructor arguments left to right, so Item1 is read from the stream
            // before Item2, matching WriteData; swapping the two arguments would hand each item
            // the other's bytes.
            return new Tuple<T1, T2>(
                DataType1.ReadData(reader),
                DataType2.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override Tuple<T1, T2> CustomParse(string value)
        {
            value = value.Trim('(', ')');

            // Splitting "3, 4" gives "3" and " 4"; the leading space stays in the second piece,
            // and whether that parses is up to DataType2.CustomParse.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Pieces are matched to items by position after empty ones are dropped, so "(1,,2)"
            // gives Item1 from "1" and Item2 from "2"; a third piece, as in "(1,2,3)", is ignored.
            return new Tuple<T1, T2>(
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class TupleDataType<T1, T2, T3>
        : BaseDataType<Tuple<T1, T2, T3>>
    {
        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();

        /// <inheritdoc cref="BaseLibrary.GetValue{T}"/>
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();

        /// <inheritdoc />
        public override Tuple<T1, T2, T3> DefaultObject => null;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3> data)
        {
            // A null tuple is written as its items' defaults, so the values after it stay in step.
            data ??= Tuple.Create(DataType1.DefaultObject, DataType2.DefaultObject, DataType3.DefaultObject);
            // The write order defines the byte layout.
            DataType1.WriteData(writer, data.Item1);
            // Only a null tuple is replaced with defaults; a null item inside a non-null tuple is
            // passed to its item type as it is.
            DataType2.WriteData(writer, data.Item2);
            // Nothing follows Item3, so the next value the caller writes begins right after
            // Item3's bytes.
            DataType3.WriteData(writer, data.Item3);
        }

        /// <inheritdoc />
        protected override Tuple<T1, T2, T3> Read(BinaryReader reader)
        {
            // If ReadData for Item2 throws, Item1's bytes have already been consumed and no tuple
            // is returned.
            return new Tuple<T1, T2, T3>(
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override Tuple<T1, T2, T3> CustomParse(string value)
        {
            // Each end is trimmed on its own, so "(a,b,c)" and "a,b,c)" both become "a,b,c".
            value = value.Trim('(', ')');

            // For "a,b,c" this gives three pieces, taken in order as the texts for Item1, Item2
            // and Item3.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Fewer than three non-empty pieces makes one of split[0] to split[2] throw
            // IndexOutOfRangeException; the item parsers before it have already run, since
            // arguments are evaluated in order.
            return new Tuple<T1, T2, T3>(
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1]),
                DataType3.CustomParse(split[2])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class TupleDataType<T1, T2, T3, T4>
        : BaseDataType<Tuple<T1, T2, T3, T4>>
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
        public override Tuple<T1, T2, T3, T4> DefaultObject => null;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size + DataType4.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3, T4> data)
        {
            // A null tuple is written as its items' defaults, so the values after it stay in step.
            data ??= Tuple.Create(DataType1.DefaultObject, DataType2.DefaultObject,
                DataType3.DefaultObject, DataType4.DefaultObject);
            // Four items are written with no separators.
            DataType1.WriteData(writer, data.Item1);
            // Every item goes through its item type even when it holds that type's default, so
            // each written tuple carries all four items.
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            // Item4 is the last write; a matching Read must consume all four items, or Item4's
            // bytes would be left in the stream for the next value.
            DataType4.WriteData(writer, data.Item4);
        }

        /// <inheritdoc />
        protected override Tuple<T1, T2, T3, T4> Read(BinaryReader reader)
        {
            // Reads the four items back in written order, leaving the stream positioned right
            // after Item4.
            return new Tuple<T1, T2, T3, T4>(
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override Tuple<T1, T2, T3, T4> CustomParse(string value)
        {
            // Text such as "(1,2,3,4)" becomes "1,2,3,4" here.
            value = value.Trim('(', ')');

            // This gives "1", "2", "3" and "4"; a trailing comma as in "(1,2,3,4,)" only adds an
            // empty piece, which is dropped.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // split[3] needs at least four non-empty pieces; with "(1,2,3)" the fourth index
            // throws after the first three items are parsed.
            return new Tuple<T1, T2, T3, T4>(
                DataType1.CustomParse(split[0]),
                DataType2.CustomParse(split[1]),
                DataType3.CustomParse(split[2]),
                DataType4.CustomParse(split[3])
            );
        }
    }

    /// <inheritdoc />
    [Preserve]
    public class TupleDataType<T1, T2, T3, T4, T5>
        : BaseDataType<Tuple<T1, T2, T3, T4, T5>>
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
        public override Tuple<T1, T2, T3, T4, T5> DefaultObject => null;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size
                                    + DataType4.Size + DataType5.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3, T4, T5> data)
        {
            // A null tuple is written as its items' defaults, so the values after it stay in step.
            data ??= Tuple.Create(DataType1.DefaultObject, DataType2.DefaultObject, DataType3.DefaultObject,
                DataType4.DefaultObject, DataType5.DefaultObject);
            // Five items are written back to back in item order.
            DataType1.WriteData(writer, data.Item1);
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            DataType4.WriteData(writer, data.Item4);
            // If DataType5.WriteData throws, Item1 to Item4 are already in the writer, so the
            // output holds only part of the tuple.
            DataType5.WriteData(writer, data.Item5);
        }

        /// <inheritdoc />
        protected override Tuple<T1, T2, T3, T4, T5> Read(BinaryReader reader)
        {
            // Each item type decides how many bytes its item takes; this method only fixes the
            // order in which they are read.
            return new Tuple<T1, T2, T3, T4, T5>(
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader),
                DataType5.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override Tuple<T1, T2, T3, T4, T5> CustomParse(string value)
        {
            value = value.Trim('(', ')');

            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // "(1,2,3,4,5)" gives pieces "1" to "5", parsed by DataType1 to DataType5 in that
            // order; "(1,2,3,4,5,6)" parses the same and leaves "6" unused.
            return new Tuple<T1, T2, T3, T4, T5>(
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
    public class TupleDataType<T1, T2, T3, T4, T5, T6>
        : BaseDataType<Tuple<T1, T2, T3, T4, T5, T6>>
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
        public override Tuple<T1, T2, T3, T4, T5, T6> DefaultObject => null;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size
                                    + DataType4.Size + DataType5.Size + DataType6.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3, T4, T5, T6> data)
        {
            // A null tuple is written as its items' defaults, so the values after it stay in step.
            data ??= Tuple.Create(DataType1.DefaultObject, DataType2.DefaultObject, DataType3.DefaultObject,
                DataType4.DefaultObject, DataType5.DefaultObject, DataType6.DefaultObject);
            // The six items are written in order, and Read depends on it.
            DataType1.WriteData(writer, data.Item1);
            // From Item2 on, each item's position in the stream depends on how many bytes every
            // earlier item wrote.
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            DataType4.WriteData(writer, data.Item4);
            DataType5.WriteData(writer, data.Item5);
            DataType6.WriteData(writer, data.Item6);
        }

        /// <inheritdoc />
        protected override Tuple<T1, T2, T3, T4, T5, T6> Read(BinaryReader reader)
        {
            // ReadData is called on each item type in order from Item1 to Item6; reordering these
            // arguments would read bytes meant for one item as another.
            return new Tuple<T1, T2, T3, T4, T5, T6>(
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader),
                DataType5.ReadData(reader),
                DataType6.ReadData(reader)
            );
        }

        /// <inheritdoc />
        public override Tuple<T1, T2, T3, T4, T5, T6> CustomParse(string value)
        {
            value = value.Trim('(', ')');

            // "(a,b,c,d,e,f)" gives six pieces; at least six non-empty ones are needed for
            // split[5] to exist.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // The pieces reach the item parsers untrimmed, so any spacing around the commas is
            // passed on to them.
            return new Tuple<T1, T2, T3, T4, T5, T6>(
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
    public class TupleDataType<T1, T2, T3, T4, T5, T6, T7>
        : BaseDataType<Tuple<T1, T2, T3, T4, T5, T6, T7>>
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
        public override Tuple<T1, T2, T3, T4, T5, T6, T7> DefaultObject => null;

        /// <inheritdoc />
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size
                                    + DataType4.Size + DataType5.Size + DataType6.Size + DataType7.Size);

        /// <inheritdoc />
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3, T4, T5, T6, T7> data)
        {
            // A null tuple is written as its items' defaults, so the values after it stay in step.
            data ??= Tuple.Create(DataType1.DefaultObject, DataType2.DefaultObject, DataType3.DefaultObject,
                DataType4.DefaultObject, DataType5.DefaultObject, DataType6.DefaultObject,
                DataType7.DefaultObject);
            // Seven items are written in order with no framing.
            DataType1.WriteData(writer, data.Item1);
            DataType2.WriteData(writer, data.Item2);
            DataType3.WriteData(writer, data.Item3);
            DataType4.WriteData(writer, data.Item4);
            DataType5.WriteData(writer, data.Item5);
            DataType6.WriteData(writer, data.Item6);
            // After Item7 nothing else is written, so a seven-item tuple takes exactly the sum of
            // the bytes its items wrote.
            DataType7.WriteData(writer, data.Item7);
        }

        /// <inheritdoc />
        protected override Tuple<T1, T2, T3, T4, T5, T6, T7> Read(BinaryReader reader)
        {
            // No count or header precedes the items; the tuple's shape comes only from T1 to T7,
            // so the reader must use the same item types as the writer.
            return new Tuple<T1, T2, T3, T4, T5, T6, T7>(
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
        public override Tuple<T1, T2, T3, T4, T5, T6, T7> CustomParse(string value)
        {
            // "(1,2,3,4,5,6,7)" becomes "1,2,3,4,5,6,7" here.
            value = value.Trim('(', ')');

            // Seven non-empty pieces are needed; "(1,2,3,4,5,6,7,8)" also parses, with "8" left
            // unused.
            var split = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Parsing runs Item1 first, so if DataType1.CustomParse throws, no later piece is
            // parsed.
            return new Tuple<T1, T2, T3, T4, T5, T6, T7>(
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
}
