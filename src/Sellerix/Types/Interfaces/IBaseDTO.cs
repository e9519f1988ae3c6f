namespace Sellerix.Types.Interfaces
{
    /// <summary>
    /// Marks a data object whose [DataMember] properties are written by the byte parser.
    /// </summary>
    public interface IBaseDTO
    {
    }
}
