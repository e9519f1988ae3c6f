/*
 * Ulong grids, with cells read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class ULongArray2DDataType : Array2DDataType<ulong, ulong[,]>
    {
        protected override ulong[,] Create(int row, int column) => new ulong[row, column];
    }
}
