/*
 * Adapts a HistoricalStatesFacade to IDataHandlingHistoricalStatesProvider. State reads by request
 * id with a callback, direct reads, cancellable counts, the HasStates check and request
 * cancellation are all passed unchanged to the facade. The constructor subscribes to the facade's
 * LoadingFinished event and re-raises it with this wrapper as sender, and Dispose removes that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using LantariaEventHandler = ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataHandling.IDataHandlingHistoricalStatesProvider, ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalStatesLoadingFinishedEventArgs>;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable

public class HistoricalStatesFacadeWrapper : 
    IDataHandlingHistoricalStatesProvider, 
    IDisposable
{
    private readonly HistoricalStatesFacade m_historicalStatesFacade;

    public event LantariaEventHandler? LoadingFinished;

    public HistoricalStatesFacadeWrapper(HistoricalStatesFacade historicalStatesFacade)
    {
        if (historicalStatesFacade == null)
        {
            // Thrown before RegisterHistoricalStatesFacadeEvents, which would otherwise
            // dereference the null facade.
            throw new ArgumentNullException(nameof(historicalStatesFacade));
        }
        m_historicalStatesFacade = historicalStatesFacade;
        RegisterHistoricalStatesFacadeEvents();
    }

    public void GetStates(
        Guid requestId,
        StatesFilter filter,
        Action<Guid, IEnumerable<ILantariaStateItem>> callback)
    {
        // Pairs with CancelRequest through the same requestId; the callback gets that id back with
        // each batch of items.
        m_historicalStatesFacade.GetStates(requestId, filter, callback);
    }

    public IEnumerable<ILantariaStateItem> GetStates(StatesFilter filter)
    {
        return m_historicalStatesFacade.GetStates(filter);
    }

    public long GetStatesCount(
        StatesFilter filter, 
        CancellationToken cancellationToken = default)
    {
        // The default token is CancellationToken.None, so such a count cannot be cancelled by the
        // caller.
        return m_historicalStatesFacade.GetStatesCount(filter, cancellationToken);
    }

    public bool HasStates(StatesFilter statesFilter)
    {
        // Forwarded as is; any shortcut over GetStatesCount lies in the facade.
        return m_historicalStatesFacade.HasStates(statesFilter);
    }

    public void CancelRequest(Guid requestId)
    {
        m_historicalStatesFacade.CancelRequest(requestId);
    }

    public void Dispose()
    {
        UnregisterHistoricalStatesFacadeEvents();
    }

    private void RegisterHistoricalStatesFacadeEvents()
    {
        m_historicalStatesFacade.LoadingFinished += OnLoadingFinished;
    }

    private void UnregisterHistoricalStatesFacadeEvents()
    {
        m_historicalStatesFacade.LoadingFinished -= OnLoadingFinished;
    }

    private void NotifyLoadingFinished(HistoricalStatesLoadingFinishedEventArgs args)
    {
        // Sender is this wrapper, matching the IDataHandlingHistoricalStatesProvider sender type
        // of the handler alias.
        LoadingFinished?.Invoke(this, args);
    }

    private void OnLoadingFinished(HistoricalStatesFacade sender, HistoricalStatesLoadingFinishedEventArgs args)
    {
        NotifyLoadingFinished(args);
    }
}
