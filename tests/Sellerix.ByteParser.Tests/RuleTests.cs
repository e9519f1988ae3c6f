using System;
using System.IO;
using System.Linq;
using Sellerix.ByteParser.DataTypes;
using Sellerix.Types.Structs;
using Xunit;

namespace Sellerix.ByteParser.Tests
{
    /// <summary>The rules, branches and error paths that those uses rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void DataTypesSize_TakesTheSmallestFormThatHoldsTheCount()
        {
            foreach (var (count, length) in new[] { (255, 2), (256, 3), (65535, 3), (65536, 5) })
            {
                var stream = new MemoryStream();
                DataTypesSize.WriteSize(new BinaryWriter(stream), count);
                Assert.Equal(length, stream.Length);
                stream.Position = 0;
                Assert.Equal(count, DataTypesSize.ReadSize(new BinaryReader(stream)));
            }
        }

        [Fact]
        public void DataTypeMask_WriteMaskIsReadBackByBothReadMasks()
        {
            foreach (var (length, bytes) in new[] { (1, 1), (7, 1), (8, 2), (20, 3), (50, 8), (56, 8), (57, 10), (64, 10) })
            {
                var flags = Enumerable.Range(0, length).Select(i => i % 3 != 1).ToArray();
                var stream = new MemoryStream();
                DataTypeMask.WriteMask(new BinaryWriter(stream), flags);
                Assert.Equal(bytes, stream.Length);

                stream.Position = 0;
                var read = new bool[length];
                DataTypeMask.ReadMask(new BinaryReader(stream), read);
                Assert.Equal(flags, read);
                Assert.Equal(bytes, stream.Position);

                stream.Position = 0;
                Assert.Equal(flags, DataTypeMask.ReadMask(new BinaryReader(stream)).Cast<bool>().Take(length));
                Assert.Equal(bytes, stream.Position);
            }
        }

        [Fact]
        public void Enum_TakesItsOwnWidthAndKeepsUndefinedValues()
        {
            Assert.Single(ByteEnum.B.ToBytes());
            Assert.Equal(8, LongEnum.Big.ToBytes().Length);
            Assert.Equal(LongEnum.Big, LongEnum.Big.ToBytes().ToDataType<LongEnum>());
            Assert.Equal((ByteEnum) 77, ((ByteEnum) 77).ToBytes().ToDataType<ByteEnum>());
            Assert.Equal(ByteEnum.B, BaseLibrary.GetValue<ByteEnum>().Parse("2"));
        }

        [Fact]
        public void ReadData_ShortBytesAndDashGiveTheDefault()
        {
            Assert.Equal(0, new byte[] { 1, 2, 3 }.ToDataType<int>());
            Assert.Equal(default(Date), new byte[] { 1, 2, 3 }.ToDataType<Date>());
            Assert.Null(BaseLibrary.GetValue<int?>().Parse("-"));
        }

        [Fact]
        public void NullsAndEmptyStrings_KeepTheFollowingValuesInStep()
        {
            Assert.Equal((5, ""), (5, "").ToBytes().ToDataType<(int, string)>());
            Assert.Equal(new[] { "a", "", "c" }, new[] { "a", null, "c" }.ToBytes().ToDataType<string[]>());

            var description = new[] { typeof(int?), typeof(string) }.Select(BaseLibrary.GetValue).ToList();
            var bytes = Methods.ToByteArray(description, new[] { "", "x" }, out _);
            Assert.Equal(new object[] { 0, "x" }, Methods.ToObjects(description, bytes));
        }

        [Fact]
        public void DataObjects_MaskRequiredPropertiesAndSkipping()
        {
            // Mask byte: the 0-bit, then Age (optional, at its default: left out), Name, Score.
            Assert.Equal(0b100, new Person { Name = "a" }.ToBytes()[0]);
            Assert.Throws<Exception>(() => new Person { Age = 1 }.ToBytes());

            // Mask with Age only, a 1-byte size of 4, then Age: the required Name is missing.
            var provider = ListLoggerProvider.Init();
            var person = new byte[] { 0b010, 1, 4, 5, 0, 0, 0 }.ToDataType<Person>();
            Assert.Equal((0, ""), (person.Age, person.Name));
            Assert.Contains(provider.Messages, message => message.Contains("'Name' must have a value"));

            var (older, next) = (new PersonV2 { Age = 1, Name = "n", Extra = "unknown" }, 9).ToBytes().ToDataType<(Person, int)>();
            Assert.Equal((1, "n", 9), (older.Age, older.Name, next));
        }

        [Fact]
        public void ObjectDataType_UnknownOrUnassignableTypeGivesTheDefaultAndLogs()
        {
            var provider = ListLoggerProvider.Init();
            Assert.Null(("NoSuchAssembly", "No.Such.Type").ToBytes().ToDataType<object>());
            Assert.Contains(provider.Messages, message => message.Contains("Cannot get type by typeFullName='No.Such.Type'"));

            Assert.Null((typeof(int).Assembly.GetName().Name, "System.Int32", 5).ToBytes().ToDataType<IShape>());
            Assert.Contains(provider.Messages, message => message.Contains("is not assignable"));
        }

        [Fact]
        public void Registry_TypeWithNoHandlerIsNotSupported()
        {
            Assert.Throws<NotSupportedException>(() => DateTime.Now.ToBytes());
        }

        [Fact]
        public void Parse_BooleansRangesAndVectors()
        {
            var booleans = BaseLibrary.GetValue<bool>();
            Assert.Equal(new object[] { true, false, true }, new[] { "1", "0", "True" }.Select(booleans.Parse));

            var range = (Range<int>) BaseLibrary.GetValue<Range<int>>().Parse("5");
            Assert.Equal((5, 0), (range.From, range.To));
            var vector = (Vector2<int>) BaseLibrary.GetValue<Vector2<int>>().Parse("7");
            Assert.Equal((7, 0), (vector.X, vector.Y));
        }
    }
}
