/*
 * Narrows a mappable item to one that also exposes a scalar component.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
	public interface IScalarIFieldbusMappableItem : IFieldbusMappableItem
	{
		IScalarComponent ScalarComponent { get; }
	}
}
