/*
 * Wraps one LiveDataFacadeGroup as an IDataHandlingLiveDataGroup. Its id, update rate, running
 * flag and identifier set are read from or written to the group directly. Start hands the callback
 * that receives batches of data items to the group, and Stop is forwarded as well.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Core;

public class LiveDataFacadeGroupWrapper(LiveDataFacadeGroup liveDataFacadeGroup) : 
    IDataHandlingLiveDataGroup,
    IDisposable
{
	/// <summary>
	/// A null group is rejected when the wrapper is built rather than on the first forwarded call.
	/// </summary>
	private readonly LiveDataFacadeGroup m_liveDataFacadeGroup = liveDataFacadeGroup ?? throw new ArgumentNullException(nameof(liveDataFacadeGroup));

	public Guid Id => m_liveDataFacadeGroup.Id;

    public TimeSpan UpdateRate
    {
        get => m_liveDataFacadeGroup.UpdateRate;
        // Writes through immediately, so a change reaches the underlying group even while it is
        // running.
        set => m_liveDataFacadeGroup.UpdateRate = value;
    }

    public bool IsRunning => m_liveDataFacadeGroup.IsRunning;

    public IEnumerable<ILantariaDataEntityIdentifier> Identifiers => m_liveDataFacadeGroup.Identifiers;

	public void SetEntityIdentifiers(IEnumerable<ILantariaDataEntityIdentifier> entityIdentifiers)
	{
		m_liveDataFacadeGroup.SetEntityIdentifiers(entityIdentifiers);
	}

    public void ClearEntityIdentifiers()
    {
        m_liveDataFacadeGroup.ClearEntityIdentifiers();
    }

	public void Start(Action<IEnumerable<ILantariaDataItem>> callback)
	{
		m_liveDataFacadeGroup.Start(callback);
	}

	public void Stop()
	{
		m_liveDataFacadeGroup.Stop();
	}

	/// <summary>
	/// Stops nothing and removes nothing; the group is removed only through
	/// LiveDataFacadeWrapper.RemoveGroup with its Id.
	/// </summary>
	public void Dispose()
	{
	}
}
