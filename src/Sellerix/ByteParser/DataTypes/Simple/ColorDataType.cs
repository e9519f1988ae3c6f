/*
 * Stores a ColorType as the four-byte int from its Color property, using the shared int data type
 * from BaseLibrary. Read rebuilds the value through ColorType's int constructor, and text goes to
 * its string constructor.
 */
using System.IO;
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    public class ColorDataType : BaseDataType<ColorType>
    {
        private readonly IntDataType _intDataType = BaseLibrary.Int;

        public override ColorType DefaultObject => default;

        public override byte Size => _intDataType.Size;

        protected override ColorType Read(BinaryReader reader)
        {
            return new ColorType(_intDataType.ReadData(reader));
        }

        public override void WriteData(BinaryWriter writer, ColorType data)
        {
            _intDataType.WriteData(writer, data.Color);
        }

        public override ColorType CustomParse(string value)
        {
            return new ColorType(value);
        }
    }
}
