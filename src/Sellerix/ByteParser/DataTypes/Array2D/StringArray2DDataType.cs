/*
 * String grids, with each cell read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class StringArray2DDataType : Array2DDataType<string, string[,]>
    {
        protected override string[,] Create(int row, int column) => new string[row, column];
    }
}
