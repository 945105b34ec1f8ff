using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers
{
	public interface IEventsReader : IXnpReader<IEventEntityController>, IDisposable
	{
		IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(TimeRange timeRange);

		IEnumerable<ILantariaSystemGeneratedEventItem> GetLastEvents();
	}
}
