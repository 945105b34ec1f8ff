/*
 * Wraps one LiveEventsFacadeGroup as an IDataHandlingLiveEventsGroup. Identifiers, filter
 * constraints, start with a callback for event notifications, and stop are all forwarded to the
 * group. Dispose leaves the group alone.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable

public class LiveEventsFacadeGroupWrapper(
    LiveEventsFacadeGroup liveEventsFacadeGroup) : 
    IDataHandlingLiveEventsGroup,
    IDisposable
{
    private readonly LiveEventsFacadeGroup m_liveEventsFacadeGroup = liveEventsFacadeGroup ?? throw new ArgumentNullException(nameof(liveEventsFacadeGroup));

    public Guid Id => m_liveEventsFacadeGroup.Id;

    public bool IsRunning => m_liveEventsFacadeGroup.IsRunning;

    /// <summary>
    /// Calls GetIdentifiers on each access instead of caching, so it reflects later
    /// SetEntityIdentifiers or ClearEntityIdentifiers calls.
    /// </summary>
    public IEnumerable<ILantariaEventEntityIdentifier> Identifiers => m_liveEventsFacadeGroup.GetIdentifiers();

    public void SetEntityIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> entityIdentifiers)
    {
        m_liveEventsFacadeGroup.SetEntityIdentifiers(entityIdentifiers);
    }

    public void ClearEntityIdentifiers()
    {
        m_liveEventsFacadeGroup.ClearEntityIdentifiers();
    }

    /// <summary>
    /// Constraints are held by the group separately from the identifier set and are not cleared by
    /// ClearEntityIdentifiers here.
    /// </summary>
    public void SetConstraints(IEnumerable<IEventFilterConstraint> constraints)
    {
        m_liveEventsFacadeGroup.SetConstraints(constraints);
    }

    public void Start(Action<IEnumerable<EventItemNotification>> callback)
    {
        m_liveEventsFacadeGroup.Start(callback);
    }

    public void Stop()
    {
        m_liveEventsFacadeGroup.Stop();
    }

    public void Dispose()
    {
    }
}
