namespace Sellerix.Types.Structs
{
    /// <summary>
    /// A range of two values of one element type, implemented by the caller's generic range types.
    /// </summary>
    public interface IRange
    {
        object FromO { get; }

        object ToO { get; }

        void Init(object from, object to);
    }
}
