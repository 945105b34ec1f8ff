using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseEventsAccess : IEventsAccess, IDisposable
	{
		IEnumerable<EventsTableDefinition> EventTableDefinitions { get; }

		IDatabaseEventsReader GetReader(EventFilter filter);

		IDatabaseEventsReader GetReader(ILantariaEventItemIdentifier[] identifiers, ILantariaEventEntity[] entities);
	}
}
