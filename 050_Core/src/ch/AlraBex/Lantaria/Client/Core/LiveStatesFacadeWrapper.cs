/*
 * Creates live state groups from a LiveStatesFacade, each wrapped in a new
 * LiveStatesFacadeGroupWrapper, and removes them by their Id. Dispose releases nothing.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable

public class LiveStatesFacadeWrapper(
    LiveStatesFacade liveStatesFacade) : 
    IDataHandlingLiveStatesProvider,
    IDisposable
{
    private readonly LiveStatesFacade m_liveStatesFacade = liveStatesFacade ?? throw new ArgumentNullException(nameof(liveStatesFacade));

    public IDataHandlingLiveStatesGroup AddNewGroup()
    {
        return new LiveStatesFacadeGroupWrapper(m_liveStatesFacade.AddNewGroup()) ;
    }

    public void RemoveGroup(Guid groupId)
    {
        m_liveStatesFacade.RemoveGroup(groupId);
    }

    public void Dispose()
    {
    }
}
