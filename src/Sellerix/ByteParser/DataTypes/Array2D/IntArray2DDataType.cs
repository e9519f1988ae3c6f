/*
 * Int grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class IntArray2DDataType : Array2DDataType<int, int[,]>
    {
        protected override int[,] Create(int row, int column) => new int[row, column];
    }
}
