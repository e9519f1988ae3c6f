using System;
using System.IO;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic
{
    /// <summary>
    /// Serializes an eight-part tuple by writing each item in turn with the serializer resolved for
    /// its type, so Rest is written last.
    /// </summary>
    [Preserve]
    public class TupleDataType<T1, T2, T3, T4, T5, T6, T7, TRest> : BaseDataType<Tuple<T1, T2, T3, T4, T5, T6, T7, TRest>>
    {
        private readonly BaseDataType<T1> DataType1 = BaseLibrary.GetValue<T1>();
        private readonly BaseDataType<T2> DataType2 = BaseLibrary.GetValue<T2>();
        private readonly BaseDataType<T3> DataType3 = BaseLibrary.GetValue<T3>();
        private readonly BaseDataType<T4> DataType4 = BaseLibrary.GetValue<T4>();
        private readonly BaseDataType<T5> DataType5 = BaseLibrary.GetValue<T5>();
        private readonly BaseDataType<T6> DataType6 = BaseLibrary.GetValue<T6>();
        private readonly BaseDataType<T7> DataType7 = BaseLibrary.GetValue<T7>();
        private readonly BaseDataType<TRest> DataType8 = BaseLibrary.GetValue<TRest>();

        /// <summary>
        /// The default is null rather than a tuple of item defaults.
        /// </summary>
        public override Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> DefaultObject => null;

        /// <summary>
        /// The fixed size is the sum of the item sizes, narrowed to a byte, so a total above 255
        /// wraps around.
        /// </summary>
        public override byte Size => (byte)(DataType1.Size + DataType2.Size + DataType3.Size + DataType4.Size + DataType5.Size + DataType6.Size + DataType7.Size + DataType8.Size);

        /// <summary>
        /// Items are written from Item1 to Rest with no length prefix or separator, so Read must
        /// consume them in this same order. A null tuple is written as its items' defaults, so the
        /// values after it stay in step.
        /// </summary>
        public override void WriteData(BinaryWriter writer, Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> data)
        {
            DataType1.WriteData(writer, data == null ? DataType1.DefaultObject : data.Item1);
            DataType2.WriteData(writer, data == null ? DataType2.DefaultObject : data.Item2);
            DataType3.WriteData(writer, data == null ? DataType3.DefaultObject : data.Item3);
            DataType4.WriteData(writer, data == null ? DataType4.DefaultObject : data.Item4);
            DataType5.WriteData(writer, data == null ? DataType5.DefaultObject : data.Item5);
            DataType6.WriteData(writer, data == null ? DataType6.DefaultObject : data.Item6);
            DataType7.WriteData(writer, data == null ? DataType7.DefaultObject : data.Item7);
            DataType8.WriteData(writer, data == null ? DataType8.DefaultObject : data.Rest);
        }

        protected override Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> Read(BinaryReader reader)
        {
            return new Tuple<T1, T2, T3, T4, T5, T6, T7, TRest>(
                DataType1.ReadData(reader),
                DataType2.ReadData(reader),
                DataType3.ReadData(reader),
                DataType4.ReadData(reader),
                DataType5.ReadData(reader),
                DataType6.ReadData(reader),
                DataType7.ReadData(reader),
                DataType8.ReadData(reader));
        }

        /// <summary>
        /// Expects text such as "(a,b,c,d,e,f,g,h)". Surrounding parentheses are trimmed and the
        /// rest is split on commas, dropping empty pieces. Fewer than eight pieces throws
        /// IndexOutOfRangeException. Rest is parsed from the eighth piece and all pieces after it,
        /// joined again.
        /// </summary>
        public override Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> CustomParse(string value)
        {
            value = value.Trim('(', ')');
            string[] vSplit = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return new Tuple<T1, T2, T3, T4, T5, T6, T7, TRest>(
                DataType1.CustomParse(vSplit[0]),
                DataType2.CustomParse(vSplit[1]),
                DataType3.CustomParse(vSplit[2]),
                DataType4.CustomParse(vSplit[3]),
                DataType5.CustomParse(vSplit[4]),
                DataType6.CustomParse(vSplit[5]),
                DataType7.CustomParse(vSplit[6]),
                DataType8.CustomParse(string.Join(",", vSplit, 7, vSplit.Length - 7)));
        }

    }
}
