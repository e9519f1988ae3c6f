/*
 * Sbyte grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class SByteArray2DDataType : Array2DDataType<sbyte, sbyte[,]>
    {
        protected override sbyte[,] Create(int row, int column) => new sbyte[row, column];
    }
}
