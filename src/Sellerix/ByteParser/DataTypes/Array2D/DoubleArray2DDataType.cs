/*
 * Double grids, with each cell read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class DoubleArray2DDataType : Array2DDataType<double, double[,]>
    {
        protected override double[,] Create(int row, int column) => new double[row, column];
    }
}
