/*
 * A disposable reader of event entity controllers that returns system-generated events, either for
 * a time range or as the latest ones.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpEventsReader : IXnpReader<IEventEntityController>, IDisposable
    {
        IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(TimeRange timeRange);

        IEnumerable<ILantariaSystemGeneratedEventItem> GetLastEvents();
    }
}
