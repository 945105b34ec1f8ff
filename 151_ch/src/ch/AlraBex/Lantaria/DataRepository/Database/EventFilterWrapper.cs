using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class EventFilterWrapper : FilterWrapper<EventFilter, ILantariaEventEntityIdentifier, ILantariaEventEntity>
	{
		public override IEnumerable<ILantariaEventEntityIdentifier> EntityIdentifiers => Filter.EntityIdentifiers;

		public EventFilterWrapper(EventFilter filter, Func<ILantariaEventEntityIdentifier, ILantariaEventEntity> getEntity)
			: base(filter, getEntity)
		{
		}
	}
}
