/*
 * Creates live event groups from a LiveEventsFacade, each wrapped in a new
 * LiveEventsFacadeGroupWrapper, and removes them by their Id. Dispose releases nothing.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable

public class LiveEventsFacadeWrapper(
    LiveEventsFacade liveEventsFacade) : 
    IDataHandlingLiveEventsProvider,
    IDisposable
{
    private readonly LiveEventsFacade m_liveEventsFacade = liveEventsFacade ?? throw new ArgumentNullException(nameof(liveEventsFacade));

    public IDataHandlingLiveEventsGroup AddNewGroup()
    {
        return new LiveEventsFacadeGroupWrapper(m_liveEventsFacade.AddNewGroup());
    }

    public void RemoveGroup(Guid groupId)
    {
        m_liveEventsFacade.RemoveGroup(groupId);
    }

    public void Dispose()
    {
    }
}
