/*
 * Float grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class FloatArray2DDataType : Array2DDataType<float, float[,]>
    {
        protected override float[,] Create(int row, int column) => new float[row, column];
    }
}
