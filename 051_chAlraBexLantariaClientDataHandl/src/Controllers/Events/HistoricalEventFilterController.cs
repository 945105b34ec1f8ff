namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Events;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.Filters;
using Lantaria.Common.Configuration.Filters.Events;
using Lantaria.Common.Configuration.Items.Events;
using Lantaria.Threading;
using DataInterfaces;
using DataSet;
using Filters;

/// <summary>   A historical event filter controller. </summary>
public class HistoricalEventFilterController : ISubEventFilterController
{
    #region Fields

    /// <summary>   The maximum size of the buffer. </summary>
    public const int MAX_BUFFER_SIZE = 2000;

    /// <summary>   True if is loading items asynchronous. </summary>
    private bool _isLoadingItemsAsync;

    /// <summary>   True if is counting items asynchronous. </summary>
    private bool _isCountingItemsAsync;

    /// <summary>   The synchronize lock. </summary>
    private readonly object _syncLock = new();

    /// <summary>   The event collection. </summary>
    private readonly EventItemCollection _eventCollection;

    /// <summary>   A list of identifiers for the pendings. </summary>
    private readonly List<Guid> _requestIds = new();

    /// <summary>   The events provider. </summary>
    private readonly IDataHandlingHistoricalEventsProvider _eventsProvider;

    /// <summary>   The load items finished callback. </summary>
    private readonly System.Action _loadItemsFinishedCallback;

    /// <summary>   The load items error callback. </summary>
    private readonly System.Action _loadItemsErrorCallback;


    /// <summary>   The count items finished callback. </summary>
    private readonly System.Action<long> _countItemsFinishedCallback;

    /// <summary>   The count items error callback. </summary>
    private readonly System.Action _countItemsErrorCallback;


    /// <summary>   The filter. </summary>
    private Filters.Events.EventFilter _filter;

    /// <summary>   Action performed for the event counting. </summary>
    private Action _eventCountingAction;

    /// <summary>   Source for the count items cancellation token. </summary>
    private CancellationTokenSource _countItemsCancellationTokenSource;

    /// <summary>   The logger. </summary>
    private readonly Logger _logger = LoggerProvider.GetLogger(
              "HistoricalEventFilterController");

    #endregion Fields

    #region Properties

    /// <summary>   Gets a value indicating whether this object is counting supported. </summary>
    ///
    /// <value> True if this object is counting supported, false if not. </value>
    public bool IsCountingSupported => true;

    #endregion Properties

    #region Constructors

    /// <summary>   Constructor. </summary>
    ///
    /// <param name="eventsProvider">               The events provider. </param>
    /// <param name="eventCollection">              Collection of events. </param>
    /// <param name="loadItemsFinishedCallback">    The load items finished callback. </param>
    /// <param name="loadItemsErrorCallback">       The load items error callback. </param>
    /// <param name="countItemsFinishedCallback">   The count items finished callback. </param>
    /// <param name="countItemsErrorCallback">      The count items error callback. </param>
    public HistoricalEventFilterController(
        IDataHandlingHistoricalEventsProvider eventsProvider,
        EventItemCollection eventCollection,
        Action loadItemsFinishedCallback,
        Action loadItemsErrorCallback,
        Action<long> countItemsFinishedCallback,
        Action countItemsErrorCallback)
    {
        _eventCollection = eventCollection;
        _eventsProvider = eventsProvider;
        _loadItemsFinishedCallback = loadItemsFinishedCallback;
        _loadItemsErrorCallback = loadItemsErrorCallback;
        _countItemsFinishedCallback = countItemsFinishedCallback;
        _countItemsErrorCallback = countItemsErrorCallback;

        // Subscribed for the lifetime of the controller; Dispose unsubscribes, so a controller
        // that is never disposed stays reachable through the provider.
        RegisterEventsProviderEvents();
    }

    #endregion Constructors

    #region Methods

    #region Public

    /// <summary>   Sets a configuration. </summary>
    ///
    /// <param name="activeConfiguration">  Configuration for the active. </param>
    public void SetConfiguration(LantariaConfiguration activeConfiguration)
    {
        // nothing to do in this case
    }

    /// <summary>   Sets a filter. </summary>
    ///
    /// <exception cref="ArgumentNullException">            Thrown when one or more required arguments
    ///                                                     are null. </exception>
    /// <exception cref="InvalidOperationException">        Thrown when the requested operation is
    ///                                                     invalid. </exception>
    ///
    /// <param name="eventFilter">  Filter to apply used to select the result. </param>
    public void SetFilter(Filters.Events.EventFilter eventFilter)
    {
        _ = eventFilter ?? throw new ArgumentNullException(nameof(eventFilter));

        lock (_syncLock)
        {
            // The count closure reads _filter when it runs, so swapping the filter mid-count would
            // count under a different filter.
            if (_eventCountingAction != null)
            {
                throw new InvalidOperationException("Events counting running");
            }

            _filter = eventFilter;

            // Old requests are dropped without notifying, because a new request follows right away
            // when loading is active.
            CancelPendingRequests(false);

            lock (_requestIds)
            {
                if (_isLoadingItemsAsync)
                {
                    var guid = Guid.NewGuid();
                    _requestIds.Add(guid);
                    try
                    {
                        // This re-query uses the same most-recent constraint that StartLoadItemsAsync
                        // adds, so it is limited to MAX_BUFFER_SIZE.
                        _eventsProvider.GetEvents(guid,
                            GetMostRecentConstraintFilter(_filter),
                            OnEventsReceived);
                    }

                    catch (Exception ex)
                    {
                        // If the provider throws while starting the request, the id is removed so
                        // it never waits for a completion, and the error callback is invoked.
                        _logger.Error(ex);
                        _requestIds.Remove(guid);
                        _loadItemsErrorCallback?.Invoke();
                    }
                }
            }
        }
    }

    /// <summary>   Loads the items synchronous. </summary>
    ///
    /// <returns>   The items synchronous. </returns>
    public ILantariaEventItem[] LoadItemsSync()
    {
        lock (_syncLock)
        {
            CheckFilter();
            return this._eventsProvider.GetEvents(GetMostRecentConstraintFilter(_filter)).ToArray();
        }
    }

    /// <summary>   Count items sync. </summary>
    ///
    /// <returns>   A long. </returns>
    public long CountItemsSync()
    {
        lock (_syncLock)
        {
            CheckFilter();
            return this._eventsProvider.GetEventsCount(_filter.ExtractFilter(), CancellationToken.None);
        }
    }

    /// <summary>   Starts the loading of the  loading items asynchronous.. </summary>
    ///
    /// <exception cref="InvalidOperationException">    Thrown when the requested operation is
    ///                                                 invalid. </exception>
    public void StartLoadItemsAsync()
    {
        lock (_syncLock)
        {
            // Starting twice throws; callers must stop first.
            if (_isLoadingItemsAsync)
            {
                throw new InvalidOperationException("Already loading items");
            }

            _isLoadingItemsAsync = true;

            // With no filter yet, only the flag is set; the first SetFilter issues the request.
            if (_filter != null)
            {
                lock (_requestIds)
                {
                    var guid = Guid.NewGuid();
                    _requestIds.Add(guid);
                    try
                    {
                        _eventsProvider.GetEvents(guid,
                            GetMostRecentConstraintFilter(_filter),
                            this.OnEventsReceived);
                    }

                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        _requestIds.Remove(guid);
                        _isLoadingItemsAsync = false;
                        _loadItemsErrorCallback?.Invoke();
                    }
                }
            }
        }
    }

    /// <summary>   Stops loading items asynchronous. </summary>
    public void StopLoadItemsAsync()
    {
        lock (_syncLock)
        {
            if (_isLoadingItemsAsync)
            {
                CancelPendingRequests();
                _isLoadingItemsAsync = false;
            }
        }
    }

    /// <summary>   Starts count items asynchronous. </summary>
    ///
    /// <exception cref="InvalidOperationException">        Thrown when the requested operation is
    ///                                                     invalid. </exception>
    public void StartCountItemsAsync()
    {
        lock (_syncLock)
        {
            if (_isCountingItemsAsync)
            {
                throw new InvalidOperationException("Already counting items");
            }

            CheckFilter();

            _isCountingItemsAsync = true;
            var cancellationTokenSource = new CancellationTokenSource();
            _countItemsCancellationTokenSource = cancellationTokenSource;

            // Runs on a background task. The flags are reset under the lock before the finished
            // callback, so the callback may start a new count.
            _eventCountingAction = () =>
            {
                try
                {
                    var count =
                            _eventsProvider.GetEventsCount(
                                _filter.ExtractFilter(),
                                cancellationTokenSource.Token);
                    lock (_syncLock)
                    {
                        _isCountingItemsAsync = false;
                        _eventCountingAction = null;
                    }

                    // Invoked outside the lock, so the callback can call back into this controller
                    // without deadlocking.
                    _countItemsFinishedCallback?.Invoke(count);
                }

                catch (Exception ex)
                {
                    // A cancellation also lands here and calls the error callback, although
                    // StopCountItemsAsync has already reported a count of zero.
                    _logger.Error(ex);
                    lock (_syncLock)
                    {
                        if (_countItemsCancellationTokenSource == cancellationTokenSource)
                        {
                            _isCountingItemsAsync = false;
                            _eventCountingAction = null;
                        }
                    }

                    _countItemsErrorCallback?.Invoke();
                }

                finally
                {
                    // Disposes the source created for this count only.
                    cancellationTokenSource.Dispose();
                }
            };

            MonitoredTask.ExecuteTask(_eventCountingAction, "HistoricalEventFilterController.StartCountItemsAsync");
        }
    }

    /// <summary>   Stops counting items asynchronous. </summary>
    public void StopCountItemsAsync()
    {
        bool isCancelingCountRequest;
        // The state is read under the lock, but the callback below runs outside it to avoid
        // reentrancy under the lock.
        lock (_syncLock)
        {
            isCancelingCountRequest = _isCountingItemsAsync;
            if (isCancelingCountRequest)
            {
                _countItemsCancellationTokenSource.Cancel();
                _isCountingItemsAsync = false;
                _eventCountingAction = null;
            }
        }

        if (isCancelingCountRequest)
        {
            // A stop reports a finished count of zero, so listeners always see the counting end.
            _countItemsFinishedCallback?.Invoke(0);
        }
    }

    /// <summary>   Cancel items loading. </summary>
    public void CancelItemsLoading()
    {
        CancelPendingRequests();
    }

    #endregion Public

    #region IDisposable

    /// <summary>   Releases the unmanaged resources used by this object and optionally releases the
    /// managed resources. </summary>
    public void Dispose()
    {
        // Unsubscribed first, so completions arriving during shutdown no longer invoke the
        // callbacks.
        UnregisterEventsProviderEvents();
        lock (_syncLock)
        {
            StopLoadItemsAsync();
            StopCountItemsAsync();
        }
    }
    #endregion IDisposable

    #region Private

    /// <summary>   Cancels the pending requests. </summary>
    ///
    /// <param name="notify">   True to notify that loading finished when a request was canceled. </param>
    private void CancelPendingRequests(bool notify = true)
    {
        var requestCanceled = false;
        Guid[] ids;
        lock (_requestIds)
        {
            ids = _requestIds.ToArray();
            if (ids.Any())
            {
                requestCanceled = true;
            }

            _requestIds.Clear();
        }

        foreach (var id in ids)
        {
            try
            {
                _logger.Trace("Calling EventsProvider.CancelRequest({0})", id);
                _eventsProvider.CancelRequest(id);
                _logger.Trace("EventsProvider.CancelRequest finished for :{0}", id);
            }

            catch (Exception ex)
            {
                _logger.Error(ex, "Could not cancel request '{0}'", id);
            }
        }

        if (requestCanceled && notify)
        {
            _loadItemsFinishedCallback?.Invoke();
        }
    }

    /// <summary>   Registers the events provider events. </summary>
    private void RegisterEventsProviderEvents()
    {
        _eventsProvider.LoadingFinished += OnLoadingFinished;
    }

    /// <summary>   Un registers the events provider events. </summary>
    private void UnregisterEventsProviderEvents()
    {
        _eventsProvider.LoadingFinished -= OnLoadingFinished;
    }

    /// <summary>   Checks the filter. </summary>
    ///
    /// <exception cref="InvalidOperationException">    Thrown when the requested operation is
    ///                                                 invalid. </exception>
    private void CheckFilter()
    {
        if (_filter == null)
        {
            throw new InvalidOperationException("No filter defined");
        }
    }

    /// <summary>   Event handler. Called by historicalEventsProvider for events events. </summary>
    ///
    /// <param name="requestId">    Identifier for the request. </param>
    /// <param name="eventItems">   The events. </param>
    private void OnEventsReceived(Guid requestId, IEnumerable<ILantariaEventItem> eventItems)
    {
        try
        {
            // Results for ids no longer tracked belong to a cancelled request and are ignored.
            lock (_requestIds)
            {
                if (!_requestIds.Contains(requestId))
                {
                    return;
                }
            }

            if (eventItems != null && eventItems.Any())
            {
                _eventCollection.SetRange(eventItems, EventType.Historical);
            }
        }

        catch (Exception ex)
        {
            _logger.Error(ex);
            _loadItemsErrorCallback?.Invoke();
            // Rethrown after the error callback, so the provider also sees the failure.
            throw;
        }
    }

    /// <summary>   Executes the loading finished action.  </summary>
    ///
    /// <param name="sender">   Source of the event. </param>
    /// <param name="args">     The <see cref="HistoricalEventsLoadingFinishedEventArgs" /> instance
    ///                         containing the event data. </param>
    private void OnLoadingFinished(IDataHandlingHistoricalEventsProvider sender, HistoricalEventsLoadingFinishedEventArgs args)
    {
        var finished = false;
        lock (_requestIds)
        {
            // Completions for unknown or cancelled ids are ignored, so each request reports
            // finished at most once.
            if (_requestIds.Contains(args.RequestId))
            {
                finished = true;
                _requestIds.Remove(args.RequestId);
            }
        }

        if (finished)
        {
            _loadItemsFinishedCallback?.Invoke();
        }
    }

    /// <summary>   Gets the most recent constraint filter. </summary>
    ///
    /// <param name="filter">   The filter. </param>
    ///
    /// <returns>   The most recent constraint filter. </returns>
    private static EventFilter GetMostRecentConstraintFilter(Filters.Events.EventFilter filter)
    {
        var underlyingFilter = filter.ExtractFilter();
        if (underlyingFilter.Constraints.FirstOrDefault(c => c is MostRecentConstraint) == null)
        {
            underlyingFilter.Constraints.Add(new MostRecentConstraint(MAX_BUFFER_SIZE));
        }

        return underlyingFilter;
    }

    #endregion Private

    #endregion Methods
}
