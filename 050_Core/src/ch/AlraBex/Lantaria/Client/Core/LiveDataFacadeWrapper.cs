/*
 * Hands out live data groups from a LiveDataFacade and removes them by id; Dispose has nothing to
 * release.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Core;

public class LiveDataFacadeWrapper(LiveDataFacade liveDataFacade) : 
    IDataHandlingLiveDataProvider,
    IDisposable
{
    private readonly LiveDataFacade m_liveDataFacade = liveDataFacade ?? throw new ArgumentNullException(nameof(liveDataFacade));

    public IDataHandlingLiveDataGroup AddNewGroup()
	{
		// Each call creates a fresh wrapper around the facade's new group; the caller keeps its Id
		// for RemoveGroup.
		return new LiveDataFacadeGroupWrapper(m_liveDataFacade.AddNewGroup());
	}

	public void RemoveGroup(Guid groupId)
	{
		m_liveDataFacade.RemoveGroup(groupId);
	}

	public void Dispose()
	{
	}
}
