/*
 * Serializes reference tuples of one to seven items by handing each item to a handler fetched for
 * its type, always walking the items from Item1 upward. Writing lays the item encodings end to end
 * with no tuple header, separator or null marker, so Read must consume them in exactly the same
 * order. A null tuple is written as a tuple of item defaults and therefore reads back as a
 * non-null tuple. Text input is a parenthesised, comma-separated list whose pieces reach the item
 * parsers by position.
 */
namespace Sellerix.ByteParser.DataTypes.Generic
{
    using Attributes;
    using System.IO;
    using System;

    /// <summary>
    /// Single-item case: the tuple adds no bytes of its own, so its encoding is exactly its item's
    /// encoding.
    /// </summary>
    [Preserve]
    public class TupleDatatype<T1> : BaseDataType<Tuple<T1>>
    {
        /// <summary>
        /// Instance field initializers run once per handler instance, so the item handler is looked
        /// up at construction and reused by every write, read and parse call.
        /// </summary>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <summary>
        /// Null is the default, yet no null marker is ever written, so writing this default and
        /// reading it back gives a tuple holding the item handler's default rather than null.
        /// </summary>
        public override Tuple<T1> DefaultObject => null;
        
        /// <summary>
        /// The width is the item's width alone, since WriteData emits nothing else.
        /// </summary>
        public override byte Size => DataType1.Size;

        /// <summary>
        /// A null tuple is written as its item's default, so the values after it stay in step.
        /// </summary>
        public override void WriteData(BinaryWriter writer, Tuple<T1> data)
        {
            // The substitute comes from the item handler's DefaultObject rather than default(T1),
            // so the item handler decides the filler value; reassigning the parameter leaves the
            // caller's reference untouched.
            data ??= Tuple.Create(this.DataType1.DefaultObject);
            this.DataType1.WriteData(writer, data.Item1);
        }

        protected override Tuple<T1> Read(BinaryReader reader)
        {
            // Consumes exactly the bytes the item writer produced in WriteData and wraps them in a
            // new tuple.
            return new Tuple<T1>(this.DataType1.ReadData(reader));
        }

        public override Tuple<T1> CustomParse(string value)
        {
            // Trim strips every leading and trailing parenthesis, not only one pair, so "((5))"
            // becomes "5"; a null value throws NullReferenceException here.
            value = value.Trim(new char[] { '(', ')' });
            // Empty pieces are dropped, so "(,5)" yields the single piece "5", and "()" yields
            // none, making the indexing below throw IndexOutOfRangeException.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Only the first piece is used: "(5,6)" parses as 5 and the 6 is ignored.
            return new Tuple<T1>(this.DataType1.CustomParse(values[0]));
        }
    }

    /// <summary>
    /// Two-item case: Item1's bytes come first and Item2's follow directly, with no separator or
    /// length between them.
    /// </summary>
    [Preserve]
    public class TupleDatatype<T1, T2> : BaseDataType<Tuple<T1, T2>>
    {
        /// <summary>
        /// Each item type gets its own handler field, fetched at construction even when T1 and T2
        /// are the same type.
        /// </summary>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();


        public override Tuple<T1, T2> DefaultObject => null;

        /// <summary>
        /// The widths are summed as int and then cast to byte, so a total above 255 wraps: widths
        /// of 200 and 100 give 300, stored as 44.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size);

        /// <summary>
        /// A null tuple is written as its items' defaults, so the values after it stay in step.
        /// </summary>
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2> data)
        {
            // Tuple.Create infers Tuple<T1, T2> from the DefaultObject types, so the substitute
            // matches the parameter type exactly.
            data ??= Tuple.Create(this.DataType1.DefaultObject, this.DataType2.DefaultObject);
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
        }

        protected override Tuple<T1, T2> Read(BinaryReader reader)
        {
            // C# evaluates constructor arguments left to right, so Item1 is read before Item2,
            // matching the write order; swapping them would misalign this and every later value in
            // the stream.
            return new Tuple<T1, T2>(this.DataType1.ReadData(reader),
                                     this.DataType2.ReadData(reader));
        }

        public override Tuple<T1, T2> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            // "(3,4)" trims to "3,4" and splits into "3" and "4"; pieces are not
            // whitespace-trimmed, so "(3, 4)" hands " 4" to the second item parser.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // With a single piece the first item is parsed, then values[1] throws
            // IndexOutOfRangeException; pieces beyond the second are ignored.
            return new Tuple<T1, T2>(this.DataType1.CustomParse(values[0]),
                                     this.DataType2.CustomParse(values[1]));
        }
    }

    /// <summary>
    /// Three-item case; the stream holds the Item1, Item2 and Item3 encodings back to back.
    /// </summary>
    [Preserve]
    public class TupleDatatype<T1, T2, T3> : BaseDataType<Tuple<T1, T2, T3>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();


        public override Tuple<T1, T2, T3> DefaultObject => null;

        /// <summary>
        /// For item widths 4, 4 and 8 the total is 16 bytes.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size);

        /// <summary>
        /// A null tuple is written as its items' defaults, so the values after it stay in step.
        /// Items are written in order 1 to 3.
        /// </summary>
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3> data)
        {
            // Only a null tuple is replaced; in a non-null tuple each item, null or not, is passed
            // to its writer unchanged.
            data ??= Tuple.Create(this.DataType1.DefaultObject, this.DataType2.DefaultObject,
                this.DataType3.DefaultObject);
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
        }

        protected override Tuple<T1, T2, T3> Read(BinaryReader reader)
        {
            // All three ReadData calls advance the same reader, so each result comes from the byte
            // range right after the previous one.
            return new Tuple<T1, T2, T3>(this.DataType1.ReadData(reader),
                                         this.DataType2.ReadData(reader),
                                         this.DataType3.ReadData(reader));
        }

        public override Tuple<T1, T2, T3> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            // Splitting is flat: a comma inside one item's own text starts a new piece and shifts
            // every following item by one position.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return new Tuple<T1, T2, T3>(this.DataType1.CustomParse(values[0]),
                                         this.DataType2.CustomParse(values[1]),
                                         this.DataType3.CustomParse(values[2]));
        }
    }

    /// <summary>
    /// Four-item case with the same layout rule: item encodings in order 1 to 4 and nothing between
    /// them.
    /// </summary>
    [Preserve]
    public class TupleDatatype<T1, T2, T3, T4> : BaseDataType<Tuple<T1, T2, T3, T4>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();


        public override Tuple<T1, T2, T3, T4> DefaultObject => null;

        /// <summary>
        /// Size is recomputed on each access from the four item handlers' current widths.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size + DataType4.Size);

        /// <summary>
        /// A null tuple is written as its items' defaults, so the values after it stay in step.
        /// Items are written in order 1 to 4.
        /// </summary>
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3,T4> data)
        {
            data ??= Tuple.Create(this.DataType1.DefaultObject, this.DataType2.DefaultObject,
                this.DataType3.DefaultObject, this.DataType4.DefaultObject);
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
        }

        protected override Tuple<T1, T2, T3, T4> Read(BinaryReader reader)
        {
            // After the fourth item the reader is left at the first byte following this tuple,
            // ready for the next value.
            return new Tuple<T1, T2, T3, T4>(this.DataType1.ReadData(reader),
                                             this.DataType2.ReadData(reader),
                                             this.DataType3.ReadData(reader),
                                             this.DataType4.ReadData(reader));
        }

        public override Tuple<T1, T2, T3, T4> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // "(a,b,c,d,e)" gives five pieces, of which only the first four are used.
            return new Tuple<T1, T2, T3, T4>(this.DataType1.CustomParse(values[0]),
                                             this.DataType2.CustomParse(values[1]),
                                             this.DataType3.CustomParse(values[2]),
                                             this.DataType4.CustomParse(values[3]));
        }
    }

    /// <summary>
    /// Five-item case; encoding, reading and parsing all follow item order 1 to 5.
    /// </summary>
    [Preserve]
    public class TupleDatatype<T1, T2, T3, T4, T5> : BaseDataType<Tuple<T1, T2, T3, T4, T5>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();
        


        public override Tuple<T1, T2, T3, T4, T5> DefaultObject => null;

        /// <summary>
        /// Example: five 2-byte items give a width of 10.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size +
            DataType4.Size + DataType5.Size);

        /// <summary>
        /// A null tuple is written as its items' defaults, so the values after it stay in step.
        /// Items are written in order 1 to 5.
        /// </summary>
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3, T4, T5> data)
        {
            data ??= Tuple.Create(this.DataType1.DefaultObject, this.DataType2.DefaultObject,
                this.DataType3.DefaultObject, this.DataType4.DefaultObject, this.DataType5.DefaultObject);
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
            this.DataType5.WriteData(writer, data.Item5);
        }

        protected override Tuple<T1, T2, T3, T4, T5> Read(BinaryReader reader)
        {
            // The fifth ReadData call must come last, since WriteData emits Item5 last.
            return new Tuple<T1, T2, T3, T4, T5>(this.DataType1.ReadData(reader),
                                                 this.DataType2.ReadData(reader),
                                                 this.DataType3.ReadData(reader),
                                                 this.DataType4.ReadData(reader),
                                                 this.DataType5.ReadData(reader));
        }

        public override Tuple<T1, T2, T3, T4, T5> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            // Empty pieces from doubled commas are dropped before indexing, so "(1,,2,3,4,5)"
            // still fills all five items in order.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return new Tuple<T1, T2, T3, T4, T5>(this.DataType1.CustomParse(values[0]),
                                                 this.DataType2.CustomParse(values[1]),
                                                 this.DataType3.CustomParse(values[2]),
                                                 this.DataType4.CustomParse(values[3]),
                                                 this.DataType5.CustomParse(values[4]));
        }
    }

    /// <summary>
    /// Six-item case; the same end-to-end layout in order 1 to 6.
    /// </summary>
    [Preserve]
    public class TupleDatatype<T1, T2, T3, T4, T5, T6> : BaseDataType<Tuple<T1, T2, T3, T4, T5, T6>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();


        public override Tuple<T1, T2, T3, T4, T5, T6> DefaultObject => null;

        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size +
            DataType4.Size + DataType5.Size + DataType6.Size);

        /// <summary>
        /// A null tuple is written as its items' defaults, so the values after it stay in step.
        /// Items are written in order 1 to 6.
        /// </summary>
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3, T4, T5, T6> data)
        {
            // With a null tuple all six item defaults are written, so a reader expecting six items
            // still advances past the full tuple.
            data ??= Tuple.Create(this.DataType1.DefaultObject, this.DataType2.DefaultObject,
                this.DataType3.DefaultObject, this.DataType4.DefaultObject, this.DataType5.DefaultObject,
                this.DataType6.DefaultObject);
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
            this.DataType5.WriteData(writer, data.Item5);
            this.DataType6.WriteData(writer, data.Item6);
        }

        protected override Tuple<T1, T2, T3, T4, T5, T6> Read(BinaryReader reader)
        {
            // Six consecutive reads, in the order the items were written.
            return new Tuple<T1, T2, T3, T4, T5, T6>(this.DataType1.ReadData(reader),
                                                     this.DataType2.ReadData(reader),
                                                     this.DataType3.ReadData(reader),
                                                     this.DataType4.ReadData(reader),
                                                     this.DataType5.ReadData(reader),
                                                     this.DataType6.ReadData(reader));
        }

        public override Tuple<T1, T2, T3, T4, T5, T6> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // values[5] must exist: five or fewer pieces throw IndexOutOfRangeException once the
            // parsers before the missing index have run.
            return new Tuple<T1, T2, T3, T4, T5, T6>(this.DataType1.CustomParse(values[0]),
                                                     this.DataType2.CustomParse(values[1]),
                                                     this.DataType3.CustomParse(values[2]),
                                                     this.DataType4.CustomParse(values[3]),
                                                     this.DataType5.CustomParse(values[4]),
                                                     this.DataType6.CustomParse(values[5]));
        }
    }

    /// <summary>
    /// Seven-item case, the largest in this set; items are handled in order 1 to 7.
    /// </summary>
    [Preserve]
    public class TupleDatatype<T1, T2, T3, T4, T5, T6, T7> : BaseDataType<Tuple<T1, T2, T3, T4, T5, T6, T7>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();
        private readonly BaseDataType<T7> DataType7 = BaseLibrary.GetValue<T7>();

        public override Tuple<T1, T2, T3, T4, T5, T6, T7> DefaultObject => null;

        /// <summary>
        /// Seven 1-byte items give 7; as in the other classes, a total above 255 wraps when cast to
        /// byte.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size +
            DataType4.Size + DataType5.Size + DataType6.Size + DataType7.Size);

        /// <summary>
        /// A null tuple is written as its items' defaults, so the values after it stay in step.
        /// Items are written in order 1 to 7.
        /// </summary>
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3, T4, T5, T6, T7> data)
        {
            data ??= Tuple.Create(this.DataType1.DefaultObject, this.DataType2.DefaultObject,
                this.DataType3.DefaultObject, this.DataType4.DefaultObject, this.DataType5.DefaultObject,
                this.DataType6.DefaultObject, this.DataType7.DefaultObject);
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
            this.DataType5.WriteData(writer, data.Item5);
            this.DataType6.WriteData(writer, data.Item6);
            // Item7 is written last and must therefore be read last.
            this.DataType7.WriteData(writer, data.Item7);
        }

        protected override Tuple<T1, T2, T3, T4, T5, T6, T7> Read(BinaryReader reader)
        {
            return new Tuple<T1, T2, T3, T4, T5, T6, T7>(this.DataType1.ReadData(reader),
                                                         this.DataType2.ReadData(reader),
                                                         this.DataType3.ReadData(reader),
                                                         this.DataType4.ReadData(reader),
                                                         this.DataType5.ReadData(reader),
                                                         this.DataType6.ReadData(reader),
                                                         this.DataType7.ReadData(reader));
        }

        public override Tuple<T1, T2, T3, T4, T5, T6, T7> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            // Pieces are matched to items purely by position after empty entries are removed.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return new Tuple<T1, T2, T3, T4, T5, T6, T7>(this.DataType1.CustomParse(values[0]),
                                                         this.DataType2.CustomParse(values[1]),
                                                         this.DataType3.CustomParse(values[2]),
                                                         this.DataType4.CustomParse(values[3]),
                                                         this.DataType5.CustomParse(values[4]),
                                                         this.DataType6.CustomParse(values[5]),
                                                         this.DataType7.CustomParse(values[6]));
        }
    }
}
