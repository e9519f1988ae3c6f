/*
 * Serializes IBaseDTO types through ObjectDataType and overrides only change detection, which uses
 * IBaseDTOEquals.
 */
using Sellerix.ByteParser.DataTypes.Simple;
using Sellerix.ByteParser.Extensions;
using Sellerix.Types.Interfaces;
using Sellerix.ByteParser.Attributes;

namespace Sellerix.ByteParser.DataTypes.Generic.DTO
{
	[Preserve]
	public class IInheritedDTODataType<T> : ObjectDataType<T>
		where T : IBaseDTO
	{
		public override bool IsObjectsChanged(T oldObj, T newObj) => !oldObj.IBaseDTOEquals(newObj);
	}
}
