/*
 * Long grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class LongArray2DDataType : Array2DDataType<long, long[,]>
    {
        protected override long[,] Create(int row, int column) => new long[row, column];
    }
}
