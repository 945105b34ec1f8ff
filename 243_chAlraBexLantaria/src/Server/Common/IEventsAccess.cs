/*
 * Contract for event storage: a filter yields an IEventsReader or a count, GetWriter yields an
 * IEventsWriter, and the access is disposable.
 */
using System;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IEventsAccess : IDisposable
    {
        IEventsReader ExecuteReader (EventFilter filter);

        long CalculateEventsCount (EventFilter filter, CancellationToken cancellationToken = default);

        IEventsWriter GetWriter ();
    }
}
