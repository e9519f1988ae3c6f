/*
 * Declares two contracts: one with a byte PropertiesCount, and one with a view-string separator.
 */
namespace Sellerix.ByteParser.DataTypes.Generic.DTO
{
    public interface IBaseDTODataType
    {
        byte PropertiesCount { get; }
    }

    public interface IBaseDTOValueDataType
    {
        string ToViewStringSeparator { get; }
    }
}
