/*
 * Uint grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class UIntArray2DDataType : Array2DDataType<uint, uint[,]>
    {
        protected override uint[,] Create(int row, int column) => new uint[row, column];
    }
}
