/*
 * Two-dimensional array handler for any T, built as new T[row, column].
 */
namespace Sellerix.ByteParser.DataTypes.Array2D
{
    public class BaseSimpleArray2DDataType<T> : Array2DDataType<T, T[,]>
    {
        protected override T[,] Create(int row, int column) => new T[row, column];
    }
}
