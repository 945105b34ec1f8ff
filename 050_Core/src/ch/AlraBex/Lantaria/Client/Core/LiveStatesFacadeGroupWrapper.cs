/*
 * Wraps one LiveStatesFacadeGroup as an IDataHandlingLiveStatesGroup. Id, running flag, identifier
 * set, start with a callback for state notifications, and stop all pass straight to the group. A
 * null group is rejected at construction, and Dispose does not stop or remove it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable

public class LiveStatesFacadeGroupWrapper(LiveStatesFacadeGroup liveStatesFacadeGroup) : 
    IDataHandlingLiveStatesGroup,
    IDisposable
{
    private readonly LiveStatesFacadeGroup m_liveStatesFacadeGroup = liveStatesFacadeGroup ?? throw new ArgumentNullException(nameof(liveStatesFacadeGroup));

    public Guid Id => m_liveStatesFacadeGroup.Id;

    public bool IsRunning => m_liveStatesFacadeGroup.IsRunning;

    public IEnumerable<ILantariaStateEntityIdentifier> Identifiers => m_liveStatesFacadeGroup.Identifiers;

    public void SetEntityIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> entityIdentifiers)
    {
        m_liveStatesFacadeGroup.SetEntityIdentifiers(entityIdentifiers);
    }

    public void ClearEntityIdentifiers()
    {
        m_liveStatesFacadeGroup.ClearEntityIdentifiers();
    }

    public void Start(Action<IEnumerable<StateItemNotification>> callback)
    {
        m_liveStatesFacadeGroup.Start(callback);
    }

    public void Stop()
    {
        m_liveStatesFacadeGroup.Stop();
    }

    public void Dispose()
    {
    }
}
