/*
 * Adapts a HistoricalEventsFacade to IDataHandlingHistoricalEventsProvider. Reads come in two
 * forms: a request id plus callback, which CancelRequest addresses by the same id, and a direct
 * call that returns the events. Alongside these are a cancellable count and create, update and
 * delete calls for event items, all passed unchanged to the facade. The facade's LoadingFinished
 * event is subscribed in the constructor and re-raised with this wrapper as sender until Dispose
 * unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using LantariaEventHandler = ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataHandling.IDataHandlingHistoricalEventsProvider, ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalEventsLoadingFinishedEventArgs>;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable

public class HistoricalEventsFacadeWrapper : 
    IDataHandlingHistoricalEventsProvider, 
    IDisposable
{
    private readonly HistoricalEventsFacade m_historicalEventsFacade;

    public event LantariaEventHandler? LoadingFinished;

    /// <summary>
    /// Read from the facade on every access, not cached in the wrapper.
    /// </summary>
    public bool IsWritingSupported => m_historicalEventsFacade.IsWritingSupported;

    public HistoricalEventsFacadeWrapper(HistoricalEventsFacade historicalEventsFacade)
    {
        if (historicalEventsFacade == null)
        {
            // The check runs before RegisterHistoricalEventsFacadeEvents would dereference the
            // argument.
            throw new ArgumentNullException(nameof(historicalEventsFacade));
        }
        m_historicalEventsFacade = historicalEventsFacade;
        RegisterHistoricalEventsFacadeEvents();
    }

    public void GetEvents(
        Guid requestId,
        EventFilter filter,
        Action<Guid, IEnumerable<ILantariaEventItem>> callback)
    {
        // The callback receives the request id together with the items, so one callback can serve
        // several requests.
        m_historicalEventsFacade.GetEvents(requestId, filter, callback);
    }

    public void CancelRequest(Guid requestId)
    {
        m_historicalEventsFacade.CancelRequest(requestId);
    }

    public IEnumerable<ILantariaEventItem> GetEvents(EventFilter filter)
    {
        return m_historicalEventsFacade.GetEvents(filter);
    }

    public long GetEventsCount(
        EventFilter filter, 
        CancellationToken cancellationToken = default)
    {
        // With the default token the caller has no way to cancel the count.
        return m_historicalEventsFacade.GetEventsCount(filter, cancellationToken);
    }

    public void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem)
    {
        m_historicalEventsFacade.CreateUserEvent(eventItem);
    }

    public void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems)
    {
        m_historicalEventsFacade.UpdateEventItems(eventItems);
    }

    public void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems)
    {
        m_historicalEventsFacade.DeleteEventItems(eventItems);
    }

    public void Dispose()
    {
        // Detaches only LoadingFinished; the facade stays undisposed.
        UnregisterHistoricalEventsFacadeEvents();
    }

    private void RegisterHistoricalEventsFacadeEvents()
    {
        m_historicalEventsFacade.LoadingFinished += OnLoadingFinished;
    }

    private void UnregisterHistoricalEventsFacadeEvents()
    {
        m_historicalEventsFacade.LoadingFinished -= OnLoadingFinished;
    }

    private void NotifyLoadingFinished(HistoricalEventsLoadingFinishedEventArgs args)
    {
        // Subscribers get this wrapper, not the facade, as sender, as the handler alias requires.
        LoadingFinished?.Invoke(this, args);
    }

    private void OnLoadingFinished(HistoricalEventsFacade sender, HistoricalEventsLoadingFinishedEventArgs args)
    {
        NotifyLoadingFinished(args);
    }
}
