/*
 * Contract for event-receiving components: they expose the data entities they watch, take static
 * data items through SynchronizeFromData and event items through ReceiveEvents.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicEventsSubscriber
	{
		IEnumerable<IDataEntity> DataEntities { get; }

		void SynchronizeFromData(IEnumerable<ILantariaStaticDataItem> staticDataItems);

		void ReceiveEvents(IEnumerable<ILantariaEventItem> eventItems);
	}
}
