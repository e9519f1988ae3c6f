/*
 * Byte grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class ByteArray2DDataType : Array2DDataType<byte, byte[,]>
    {
        protected override byte[,] Create(int row, int column) => new byte[row, column];
    }
}
