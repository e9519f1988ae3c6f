/*
 * Contract for writing and reading an int count, exposing its byte Size and MaxValue.
 */
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Simple
{
    public interface ICollectionCount
    {
        byte Size { get; }
        int MaxValue { get; }

        void Write(BinaryWriter writer, int value);
        int ReadNumber(BinaryReader reader);
    }
}
