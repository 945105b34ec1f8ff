/*
 * Presents a HistoricalDataFacade as an IDataHandlingHistoricalDataProvider. Data requests,
 * counts, cancellation and reader creation go directly to the facade, with each callback request
 * identified by the caller's request id. The constructor subscribes to the facade's per-request
 * and all-requests completion events and re-raises them here, and Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using LantariaEventHandler = ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataHandling.IDataHandlingHistoricalDataProvider, ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalDataLoadingFinishedEventArgs>;

namespace ch.AlraBex.Lantaria.Client.Core;

public class HistoricalDataFacadeWrapper : IDataHandlingHistoricalDataProvider, IDisposable
{
	private readonly HistoricalDataFacade m_historicalDataFacade;

	public event LantariaEventHandler LoadingFinished;

	/// <summary>
	/// Unlike LoadingFinished, this event's sender type is the facade, and OnAllRequestsLoaded
	/// forwards the facade's own sender instead of this wrapper.
	/// </summary>
	public event ch.AlraBex.Lantaria.EventHandler<HistoricalDataFacade, EventArgs> AllRequestsLoaded;

	public bool SupportReaderRequests => m_historicalDataFacade.SupportReaderRequests;

	public HistoricalDataFacadeWrapper(HistoricalDataFacade historicalDataFacade)
	{
		// Failing here stops construction before the event registration below would dereference a
		// null facade.
		if (historicalDataFacade == null)
		{
			throw new ArgumentNullException("historicalDataFacade");
		}
		m_historicalDataFacade = historicalDataFacade;
		RegisterHistoricalDataFacadeEvents();
	}

	public void GetData(Guid requestId, DataFilter dataFilter, Action<Guid, IEnumerable<ILantariaDataItem>> callback)
	{
		m_historicalDataFacade.GetData(requestId, dataFilter, callback);
	}

	public long GetDataCount(DataFilter dataFilter)
	{
		return m_historicalDataFacade.GetDataCount(dataFilter);
	}

	public void CancelRequest(Guid requestId)
	{
		m_historicalDataFacade.CancelRequest(requestId);
	}

	public ILantariaDataReader GetReader(DataFilter filter, bool headerOnly)
	{
		return m_historicalDataFacade.GetReader(filter, headerOnly);
	}

	public void Dispose()
	{
		// Only removes the two event subscriptions; the facade is not disposed.
		UnregisterHistoricalDataFacadeEvents();
	}

	private void RegisterHistoricalDataFacadeEvents()
	{
		m_historicalDataFacade.RequestLoadingFinished += OnRequestLoadingFinished;
		m_historicalDataFacade.AllRequestsLoaded += OnAllRequestsLoaded;
	}

	private void UnregisterHistoricalDataFacadeEvents()
	{
		m_historicalDataFacade.RequestLoadingFinished -= OnRequestLoadingFinished;
		m_historicalDataFacade.AllRequestsLoaded -= OnAllRequestsLoaded;
	}

	private void NotifyLoadingFinished(HistoricalDataLoadingFinishedEventArgs args)
	{
		// Sender is this wrapper, matching the IDataHandlingHistoricalDataProvider sender type of
		// the handler alias.
		this.LoadingFinished?.Invoke(this, args);
	}

	private void OnRequestLoadingFinished(HistoricalDataFacade sender, HistoricalDataLoadingFinishedEventArgs args)
	{
		NotifyLoadingFinished(args);
	}

	private void OnAllRequestsLoaded(HistoricalDataFacade sender, EventArgs args)
	{
		this.AllRequestsLoaded?.Invoke(sender, args);
	}
}
