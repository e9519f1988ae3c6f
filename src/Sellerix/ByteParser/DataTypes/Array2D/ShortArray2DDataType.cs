/*
 * Short grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class ShortArray2DDataType : Array2DDataType<short, short[,]>
    {
        protected override short[,] Create(int row, int column) => new short[row, column];
    }
}
