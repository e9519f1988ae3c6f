namespace Sellerix.Types.Structs
{
    /// <summary>
    /// A two-point vector of one element type, implemented by the caller's generic vector types.
    /// </summary>
    public interface IVector2
    {
        object Xpoint { get; }

        object Ypoint { get; }

        void Init(object x, object y);
    }
}
