/*
 * Stores an ImageType as the four-byte int from its ImageId property, using the shared int data
 * type from BaseLibrary. Read rebuilds the value through ImageType's int constructor, and text
 * goes to its string constructor.
 */
using System.IO;
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    public class ImageDataType : BaseDataType<ImageType>
    {
        private readonly IntDataType _intDataType = BaseLibrary.Int;

        public override ImageType DefaultObject => default;

        public override byte Size => _intDataType.Size;

        protected override ImageType Read(BinaryReader reader)
        {
            return new ImageType(_intDataType.ReadData(reader));
        }

        public override void WriteData(BinaryWriter writer, ImageType data)
        {
            _intDataType.WriteData(writer, data.ImageId);
        }

        public override ImageType CustomParse(string value)
        {
            return new ImageType(value);
        }
    }
}
