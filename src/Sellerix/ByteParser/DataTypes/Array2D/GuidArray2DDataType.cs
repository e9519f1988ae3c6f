/*
 * Guid grids, with each cell read and written one at a time.
 */
using System;

namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class GuidArray2DDataType : Array2DDataType<Guid, Guid[,]>
    {
        protected override Guid[,] Create(int row, int column) => new Guid[row, column];
    }
}
