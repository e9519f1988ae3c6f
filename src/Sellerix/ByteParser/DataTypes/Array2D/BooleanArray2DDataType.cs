/*
 * Boolean grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class BooleanArray2DDataType : Array2DDataType<bool, bool[,]>
    {
        protected override bool[,] Create(int row, int column) => new bool[row, column];
    }
}
