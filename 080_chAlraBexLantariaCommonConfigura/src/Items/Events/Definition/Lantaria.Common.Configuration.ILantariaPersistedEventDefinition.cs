using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
	public interface ILantariaPersistedEventDefinition : ILantariaEventDefinition, IDefinedObject
	{
	}
}
