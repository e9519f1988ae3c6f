/*
 * Ushort grids, with each cell read and written one at a time.
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class UShortArray2DDataType : Array2DDataType<ushort, ushort[,]>
    {
        protected override ushort[,] Create(int row, int column) => new ushort[row, column];
    }
}
