/*
 * Serializes value tuples of one to eight type parameters through per-item handlers, walking the
 * items from Item1 upward when writing, reading and parsing. The encoding is the item encodings
 * laid end to end with no header or separator, so Read must consume them in the same order
 * WriteData produced them. A ValueTuple is a struct, so there is no null tuple to handle:
 * DefaultObject is default, with every item at default(T), and WriteData passes items straight
 * through. The eight-parameter form treats Rest as one more value, so nested items follow Item7 in
 * the stream with no marker.
 */
using System;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    using Attributes;
    using System.IO;
   
    /// <summary>
    /// Single-item case: the encoding is the item's encoding and nothing more.
    /// </summary>
    [Preserve]
    public class ValueTupleDatatype<T1> : BaseDataType<ValueTuple<T1>>
    {
        /// <summary>
        /// The item handler is fetched once per handler instance by the field initializer and
        /// reused by every call.
        /// </summary>
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();

        /// <summary>
        /// default sets Item1 to default(T1), for example 0 for an int item or null for a reference
        /// item, and is not taken from DataType1.DefaultObject.
        /// </summary>
        public override ValueTuple<T1> DefaultObject => default;
        
        public override byte Size => DataType1.Size;

        public override void WriteData(BinaryWriter writer, ValueTuple<T1> data)
        {
            // No null guard is needed at this level since data is a struct; the item is handed to
            // the item writer as it is.
            this.DataType1.WriteData(writer, data.Item1);
        }

        protected override ValueTuple<T1> Read(BinaryReader reader)
        {
            // Reads exactly the bytes the item writer produced and wraps them in a new value
            // tuple.
            return new ValueTuple<T1>(this.DataType1.ReadData(reader));
        }

        public override ValueTuple<T1> CustomParse(string value)
        {
            // Trim removes all leading and trailing parentheses, so "((7))" becomes "7"; a null
            // value throws NullReferenceException here.
            value = value.Trim(new char[] { '(', ')' });
            // Empty pieces are dropped, so "()" yields no pieces and the indexing below throws
            // IndexOutOfRangeException.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Only the first piece is used; "(7,8)" parses as 7.
            return new ValueTuple<T1>(this.DataType1.CustomParse(values[0]));
        }
    }

    /// <summary>
    /// Two-item case: Item1's bytes are followed directly by Item2's.
    /// </summary>
    [Preserve]
    public class ValueTupleDatatype<T1, T2> : BaseDataType<ValueTuple<T1, T2>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();


        /// <summary>
        /// Both items take default(T), not their handlers' DefaultObject, so writing this value
        /// passes those plain defaults to the item writers.
        /// </summary>
        public override ValueTuple<T1, T2> DefaultObject => default;

        /// <summary>
        /// Widths are summed as int and cast to byte; 150 and 150 give 300, stored as 44.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size);

        public override void WriteData(BinaryWriter writer, ValueTuple<T1, T2> data)
        {
            this.DataType1.WriteData(writer, data.Item1);
            // Item2 must be written after Item1 because Read takes Item1 first.
            this.DataType2.WriteData(writer, data.Item2);
        }

        protected override ValueTuple<T1, T2> Read(BinaryReader reader)
        {
            // Constructor arguments are evaluated left to right, so the two reads happen in stream
            // order.
            return new ValueTuple<T1, T2>(this.DataType1.ReadData(reader),
                                          this.DataType2.ReadData(reader));
        }

        public override ValueTuple<T1, T2> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            // "(3,4)" becomes the pieces "3" and "4"; pieces keep their spaces, so "(3, 4)" gives
            // " 4" to the second parser.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Extra pieces are ignored; with only one piece the first item is parsed and then
            // values[1] throws IndexOutOfRangeException.
            return new ValueTuple<T1,T2>(this.DataType1.CustomParse(values[0]),
                                         this.DataType2.CustomParse(values[1]));
        }
    }

    /// <summary>
    /// Three-item case; the stream holds Item1, Item2 and Item3 back to back.
    /// </summary>
    [Preserve]
    public class ValueTupleDatatype<T1, T2, T3> : BaseDataType<ValueTuple<T1, T2, T3>>
    {

        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();


        public override ValueTuple<T1, T2, T3> DefaultObject => default;

        /// <summary>
        /// For widths 1, 2 and 4 the total is 7 bytes.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size);

        public override void WriteData(BinaryWriter writer, ValueTuple<T1, T2, T3> data)
        {
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            // Item3 goes last, so a reader positioned at this tuple sees Item1 first.
            this.DataType3.WriteData(writer, data.Item3);
        }

        protected override ValueTuple<T1, T2, T3> Read(BinaryReader reader)
        {
            // Each ReadData call advances the shared reader past one item before the next begins.
            return new ValueTuple<T1, T2, T3>(this.DataType1.ReadData(reader),
                                              this.DataType2.ReadData(reader),
                                              this.DataType3.ReadData(reader));
        }

        public override ValueTuple<T1, T2, T3> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            // Splitting is flat: a comma inside one item's own text starts a new piece and shifts
            // every later item by one.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return new ValueTuple<T1, T2, T3>(this.DataType1.CustomParse(values[0]),
                                              this.DataType2.CustomParse(values[1]),
                                              this.DataType3.CustomParse(values[2]));
        }
    }

    /// <summary>
    /// Four-item case with items in order 1 to 4 and nothing between them.
    /// </summary>
    [Preserve]
    public class ValueTupleDatatype<T1, T2, T3, T4> : BaseDataType<ValueTuple<T1, T2, T3, T4>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();


        public override ValueTuple<T1, T2, T3, T4> DefaultObject => default;

        /// <summary>
        /// Recomputed from the four item handlers on every access.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size + DataType4.Size);

        public override void WriteData(BinaryWriter writer, ValueTuple<T1, T2, T3, T4> data)
        {
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
        }

        protected override ValueTuple<T1, T2, T3, T4> Read(BinaryReader reader)
        {
            // After the fourth read the reader sits at the first byte after this tuple.
            return new ValueTuple<T1, T2, T3, T4>(this.DataType1.ReadData(reader),
                                                  this.DataType2.ReadData(reader),
                                                  this.DataType3.ReadData(reader),
                                                  this.DataType4.ReadData(reader));
        }

        public override ValueTuple<T1, T2, T3, T4> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // "(a,b,c,d,e)" yields five pieces and the fifth is ignored.
            return new ValueTuple<T1, T2, T3, T4>(this.DataType1.CustomParse(values[0]),
                                                  this.DataType2.CustomParse(values[1]),
                                                  this.DataType3.CustomParse(values[2]),
                                                  this.DataType4.CustomParse(values[3]));
        }
    }

    /// <summary>
    /// Five-item case; write, read and parse all follow item order 1 to 5.
    /// </summary>
    [Preserve]
    public class ValueTupleDatatype<T1, T2, T3, T4, T5> : BaseDataType<ValueTuple<T1, T2, T3, T4, T5>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();
        


        public override ValueTuple<T1, T2, T3, T4, T5> DefaultObject => default;

        /// <summary>
        /// Five 2-byte items give a width of 10.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size +
            DataType4.Size + DataType5.Size);

        public override void WriteData(BinaryWriter writer, ValueTuple<T1, T2, T3, T4, T5> data)
        {
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
            this.DataType5.WriteData(writer, data.Item5);
        }

        protected override ValueTuple<T1, T2, T3, T4, T5> Read(BinaryReader reader)
        {
            // The read order must stay Item1 to Item5 to match WriteData.
            return new ValueTuple<T1, T2, T3, T4, T5>(this.DataType1.ReadData(reader),
                                                      this.DataType2.ReadData(reader),
                                                      this.DataType3.ReadData(reader),
                                                      this.DataType4.ReadData(reader),
                                                      this.DataType5.ReadData(reader));
        }

        public override ValueTuple<T1, T2, T3, T4, T5> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            // Doubled commas produce empty pieces that are dropped, so "(1,,2,3,4,5)" still fills
            // all five items.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return new ValueTuple<T1, T2, T3, T4, T5>(this.DataType1.CustomParse(values[0]),
                                                      this.DataType2.CustomParse(values[1]),
                                                      this.DataType3.CustomParse(values[2]),
                                                      this.DataType4.CustomParse(values[3]),
                                                      this.DataType5.CustomParse(values[4]));
        }
    }

    /// <summary>
    /// Six-item case laid out end to end in order 1 to 6.
    /// </summary>
    [Preserve]
    public class ValueTupleDatatype<T1, T2, T3, T4, T5, T6> : BaseDataType<ValueTuple<T1, T2, T3, T4, T5, T6>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();


        /// <summary>
        /// Writing this default passes six default(T) items to the six item writers.
        /// </summary>
        public override ValueTuple<T1, T2, T3, T4, T5, T6> DefaultObject => default;

        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size +
            DataType4.Size + DataType5.Size + DataType6.Size);

        public override void WriteData(BinaryWriter writer, ValueTuple<T1, T2, T3, T4, T5, T6> data)
        {
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
            this.DataType5.WriteData(writer, data.Item5);
            this.DataType6.WriteData(writer, data.Item6);
        }

        protected override ValueTuple<T1, T2, T3, T4, T5, T6> Read(BinaryReader reader)
        {
            // Six consecutive reads in write order.
            return new ValueTuple<T1, T2, T3, T4, T5, T6>(this.DataType1.ReadData(reader),
                                                          this.DataType2.ReadData(reader),
                                                          this.DataType3.ReadData(reader),
                                                          this.DataType4.ReadData(reader),
                                                          this.DataType5.ReadData(reader),
                                                          this.DataType6.ReadData(reader));
        }

        public override ValueTuple<T1, T2, T3, T4, T5, T6> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Fewer than six pieces throw IndexOutOfRangeException at the first missing index,
            // after the earlier items have been parsed.
            return new ValueTuple<T1, T2, T3, T4, T5, T6>(this.DataType1.CustomParse(values[0]),
                                                          this.DataType2.CustomParse(values[1]),
                                                          this.DataType3.CustomParse(values[2]),
                                                          this.DataType4.CustomParse(values[3]),
                                                          this.DataType5.CustomParse(values[4]),
                                                          this.DataType6.CustomParse(values[5]));
        }
    }

    /// <summary>
    /// Seven-item case, the largest form without a Rest; items are handled in order 1 to 7.
    /// </summary>
    [Preserve]
    public class ValueTupleDatatype<T1, T2, T3, T4, T5, T6, T7> : BaseDataType<ValueTuple<T1, T2, T3, T4, T5, T6, T7>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();
        private readonly BaseDataType<T7> DataType7 = BaseLibrary.GetValue<T7>();

        public override ValueTuple<T1, T2, T3, T4, T5, T6, T7> DefaultObject => default;

        /// <summary>
        /// Seven 1-byte items give 7; a total above 255 wraps when cast to byte.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size +
            DataType4.Size + DataType5.Size + DataType6.Size + DataType7.Size);

        public override void WriteData(BinaryWriter writer, ValueTuple<T1, T2, T3, T4, T5, T6, T7> data)
        {
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
            this.DataType5.WriteData(writer, data.Item5);
            this.DataType6.WriteData(writer, data.Item6);
            // Item7 is written last and therefore read last.
            this.DataType7.WriteData(writer, data.Item7);
        }

        protected override ValueTuple<T1, T2, T3, T4, T5, T6, T7> Read(BinaryReader reader)
        {
            return new ValueTuple<T1, T2, T3, T4, T5, T6, T7>(this.DataType1.ReadData(reader),
                                                              this.DataType2.ReadData(reader),
                                                              this.DataType3.ReadData(reader),
                                                              this.DataType4.ReadData(reader),
                                                              this.DataType5.ReadData(reader),
                                                              this.DataType6.ReadData(reader),
                                                              this.DataType7.ReadData(reader));
        }

        public override ValueTuple<T1, T2, T3, T4, T5, T6, T7> CustomParse(string value)
        {
            value = value.Trim(new char[] { '(', ')' });
            // Pieces are matched to items purely by position once empty entries are removed; any
            // eighth or later piece is ignored.
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return new ValueTuple<T1, T2, T3, T4, T5, T6, T7>(this.DataType1.CustomParse(values[0]),
                                                              this.DataType2.CustomParse(values[1]),
                                                              this.DataType3.CustomParse(values[2]),
                                                              this.DataType4.CustomParse(values[3]),
                                                              this.DataType5.CustomParse(values[4]),
                                                              this.DataType6.CustomParse(values[5]),
                                                              this.DataType7.CustomParse(values[6]));
        }
    }

    /// <summary>
    /// Eight-parameter form; TRest is limited to structs, the same limit ValueTuple places on its
    /// own eighth parameter.
    /// </summary>
    [Preserve]
    public class ValueTupleDatatype<T1, T2, T3, T4, T5, T6, T7, TRest> : BaseDataType<ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest>>
        where TRest : struct
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();
        private readonly BaseDataType<T7> DataType7 = BaseLibrary.GetValue<T7>();
        /// <summary>
        /// Rest gets one handler like any other item, so this class never looks at how many values
        /// Rest holds.
        /// </summary>
        private readonly BaseDataType<TRest> DataType8 = BaseLibrary.GetValue<TRest>();


        /// <summary>
        /// default also sets Rest to default(TRest), so any nested items are at their defaults too.
        /// </summary>
        public override ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> DefaultObject => default;

        /// <summary>
        /// Rest's width counts as one term: seven 4-byte items and an 8-byte Rest total 36.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size +
            DataType4.Size + DataType5.Size + DataType6.Size + DataType7.Size + DataType8.Size);

        public override void WriteData(BinaryWriter writer, ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> data)
        {
            this.DataType1.WriteData(writer, data.Item1);
            this.DataType2.WriteData(writer, data.Item2);
            this.DataType3.WriteData(writer, data.Item3);
            this.DataType4.WriteData(writer, data.Item4);
            this.DataType5.WriteData(writer, data.Item5);
            this.DataType6.WriteData(writer, data.Item6);
            this.DataType7.WriteData(writer, data.Item7);
            // Rest goes after Item7, so nested items continue the flat sequence in the stream.
            this.DataType8.WriteData(writer, data.Rest);
        }

        protected override ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> Read(BinaryReader reader)
        {
            // Rest is read last, mirroring WriteData; left-to-right argument evaluation keeps all
            // eight reads in stream order.
            return new ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest>(this.DataType1.ReadData(reader),
                                                                     this.DataType2.ReadData(reader),
                                                                     this.DataType3.ReadData(reader),
                                                                     this.DataType4.ReadData(reader),
                                                                     this.DataType5.ReadData(reader),
                                                                     this.DataType6.ReadData(reader),
                                                                     this.DataType7.ReadData(reader),
                                                                     this.DataType8.ReadData(reader));
        }

        /// <summary>
        /// The text is split flat on commas, and the TRest parser receives the eighth piece and all
        /// pieces after it, joined again. For "(1,2,3,4,5,6,7,8,9)" it sees "8,9".
        /// </summary>
        public override ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> CustomParse(string value)
        {
            // Trim also strips parentheses that close a nested Rest at the end:
            // "(1,2,3,4,5,6,7,(8,9))" becomes "1,2,3,4,5,6,7,(8,9", keeping the inner opening
            // parenthesis.
            value = value.Trim(new char[] { '(', ')' });
            // That text splits into "1" to "7", "(8" and "9".
            string[] values = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // values[0] to values[6] are used before Join runs, so fewer than seven pieces throw
            // IndexOutOfRangeException; in the example the TRest parser receives "(8,9", and
            // dropped empty pieces are not restored, so "8,,9" at the end arrives as "8,9".
            return new ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest>(this.DataType1.CustomParse(values[0]),
                                                                     this.DataType2.CustomParse(values[1]),
                                                                     this.DataType3.CustomParse(values[2]),
                                                                     this.DataType4.CustomParse(values[3]),
                                                                     this.DataType5.CustomParse(values[4]),
                                                                     this.DataType6.CustomParse(values[5]),
                                                                     this.DataType7.CustomParse(values[6]),
                                                                     this.DataType8.CustomParse(string.Join(",", values, 7, values.Length - 7)));
        }
    }
}
