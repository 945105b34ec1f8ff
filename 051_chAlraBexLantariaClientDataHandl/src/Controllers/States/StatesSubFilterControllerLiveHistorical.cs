/*
 * Loads historical states for a filter into a StateItemCollection through asynchronous provider
 * requests, and counts them on a background task. Each asynchronous load gets a Guid recorded in
 * _requestIds. OnHistoricalStatesReceived stores batches only for recorded ids, and the provider's
 * LoadingFinished event removes the id and reports completion through the finished callback.
 * Changing the filter or stopping cancels all recorded requests with the provider. Counting runs
 * through MonitoredTask with its own CancellationTokenSource. _syncLock guards the flags and the
 * filter, and a separate lock on _requestIds guards the id list; it is taken inside _syncLock
 * where both are held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States;

internal class StatesSubFilterControllerLiveHistorical : ISubStatesFilterController {
    private readonly object _syncLock = new();
    /// <summary>
    /// A request is current only while its id is listed here, so clearing the list makes later
    /// results for that request be ignored.
    /// </summary>
    private readonly List<Guid> _requestIds = new();
    #region HistoricalStates-Stuff

    /// <summary>
    /// _filterChanged is set by SetFilter and is not cleared anywhere in this class;
    /// StartLoadItemsAsync issues a request only when it is true.
    /// </summary>
    private bool _filterChanged;
    private bool _isLoadingItemsAsync;
    private bool _isCountingItemsAsync;

    private readonly StateItemCollection _statesCollection;
    private readonly IDataHandlingHistoricalStatesProvider _statesProvider;

    private readonly Action _loadItemsFinishedCallback;
    private readonly Action _loadItemsErrorCallback;

    private readonly Action<long> _countItemsFinishedCallback;
    private readonly Action _countItemsErrorCallback;

    #endregion

    private StatesFilter _filter;

    /// <summary>
    /// Non-null while a count is in progress, and SetFilter refuses to run during that time.
    /// </summary>
    private Action _statesCountingAction;
    private CancellationTokenSource _countItemsCancellationTokenSource;

    private readonly Logger _logger = LoggerProvider.GetLogger(typeof(StatesSubFilterControllerLiveHistorical).FullName);

    public bool IsCountingSupported => true;

    public StatesSubFilterControllerLiveHistorical(IDataHandlingHistoricalStatesProvider statesProvider, StateItemCollection statesCollection, Action loadItemsFinishedCallback, Action loadItemsErrorCallback, Action<long> countItemsFinishedCallback, Action countItemsErrorCallback) {
        _statesCollection = statesCollection;
        _statesProvider = statesProvider;
        _loadItemsFinishedCallback = loadItemsFinishedCallback;
        _loadItemsErrorCallback = loadItemsErrorCallback;
        _countItemsFinishedCallback = countItemsFinishedCallback;
        _countItemsErrorCallback = countItemsErrorCallback;
        // The handler is attached here and removed again in Dispose.
        RegisterStatesProviderEvents();
    }

    public void SetFilter(StatesFilter stateFilter) {
        if (stateFilter == null) {
            throw new ArgumentNullException(nameof(stateFilter));
        }

        lock (_syncLock) {
            if (_statesCountingAction != null) {
                throw new InvalidOperationException("Filter update can not be applied while loading item counts.");
            }

            _filter = stateFilter;
            // Passing false cancels older requests without raising the finished callback; when
            // loading is active, the new request below replaces them.
            CancelPendingRequests(false);
            _filterChanged = true;

            // First throws InvalidOperationException when no enabled historical criterion exists;
            // by then _filter has already been replaced and older requests cancelled.
            var liveTimeRange = _filter.TimeRangeCriteria.First(c => c.Enabled && c.TimeRangeSelectionMode == TimeRangeSelectionMode.Historical);
            _statesCollection.LimitationMode = liveTimeRange.HistoricalTimeRangeCriterion.BufferLimitationMode;
            _statesCollection.BufferSize = liveTimeRange.HistoricalTimeRangeCriterion.BufferSize;

            lock (_requestIds) {
                // While loading is active, a new filter starts a request at once. On failure the
                // id is dropped and the error callback runs, and _isLoadingItemsAsync stays true.
                if (_isLoadingItemsAsync) {
                    var requestId = Guid.NewGuid();
                    _requestIds.Add(requestId);

                    try {
                        _statesProvider.GetStates(requestId, _filter.ExtractFilter(), OnHistoricalStatesReceived);
                    }
                    catch (Exception ex) {
                        _logger.Error(ex);
                        _requestIds.Remove(requestId);
                        _loadItemsErrorCallback?.Invoke();
                    }
                }
            }
        }
    }

    public void SetConfiguration(LantariaConfiguration activeConfiguration) {
        // NOP
    }

    public ILantariaStateItem[] LoadItemsSync() {
        lock (_syncLock) {
            CheckFilter();
            // Synchronous loads bypass the request list entirely.
            return _statesProvider.GetStates(_filter.ExtractFilter()).ToArray();
        }
    }

    public long CountItemsSync() {
        lock (_syncLock) {
            CheckFilter();
            // CancellationToken.None means StopCountItemsAsync cannot cancel this synchronous
            // count.
            return _statesProvider.GetStatesCount(_filter.ExtractFilter(), CancellationToken.None);
        }
    }

    public bool HasItems() {
        lock (_syncLock) {
            CheckFilter();
            return _statesProvider.HasStates(_filter.ExtractFilter());
        }
    }

    public void StartLoadItemsAsync() {
        lock (_syncLock) {
            if (_isLoadingItemsAsync) {
                throw new InvalidOperationException("Already loading states.");
            }

            _isLoadingItemsAsync = true;

            // With no filter, or no filter set since construction, loading is only marked active;
            // a later SetFilter then issues the request.
            if (_filter != null && _filterChanged) {
                lock (_requestIds) {
                    var requestId = Guid.NewGuid();
                    _requestIds.Add(requestId);

                    try {
                        _statesProvider.GetStates(requestId, _filter.ExtractFilter(), OnHistoricalStatesReceived);
                    }
                    catch (Exception ex) {
                        _logger.Error(ex);
                        _requestIds.Remove(requestId);
                        // Unlike the SetFilter path, a failed start resets the loading flag, so
                        // StartLoadItemsAsync can be called again.
                        _isLoadingItemsAsync = false;
                        _loadItemsErrorCallback?.Invoke();
                    }
                }
            }
        }
    }

    public void StopLoadItemsAsync() {
        lock (_syncLock) {
            if (_isLoadingItemsAsync) {
                CancelPendingRequests();
                _isLoadingItemsAsync = false;
            }
        }
    }

    public void StartCountItemsAsync() {
        lock (_syncLock) {
            if (_isCountingItemsAsync) {
                throw new InvalidOperationException("Already counting states.");
            }

            CheckFilter();
            _isCountingItemsAsync = true;
            _countItemsCancellationTokenSource = new CancellationTokenSource();
            // The local copy ties this task to its own source, so the error path can tell whether
            // a newer count has replaced it.
            var tokenSource = _countItemsCancellationTokenSource;

            _statesCountingAction = () => {
                try {
                    // Runs outside _syncLock. SetFilter throws while _statesCountingAction is set,
                    // so _filter stays the same during the count.
                    var count = _statesProvider.GetStatesCount(_filter.ExtractFilter(), tokenSource.Token);

                    // The flags are cleared under the lock, and the callback then runs outside it.
                    lock (_syncLock) {
                        _isCountingItemsAsync = false;
                        _statesCountingAction = null;
                    }

                    _countItemsFinishedCallback?.Invoke(count);
                }
                catch (Exception ex) {
                    lock (_syncLock) {
                        // For example, after Stop and a new Start, the old task's failure leaves
                        // the new count's flags alone, yet its error callback still runs.
                        if (_countItemsCancellationTokenSource == tokenSource) {
                            _isCountingItemsAsync = false;
                            _statesCountingAction = null;
                        }
                    }

                    _logger.Error(ex);
                    _countItemsErrorCallback?.Invoke();
                }
                finally {
                    // The token source captured for this count is disposed, so a newer count
                    // started after a stop keeps its own source.
                    tokenSource.Dispose();
                }
            };

            MonitoredTask.ExecuteTask(_statesCountingAction, "Executing task for counting states from databse");
        }
    }

    /// <summary>
    /// When a count was in progress, stopping reports a count of 0 through the finished callback,
    /// outside the lock. When idle it does nothing.
    /// </summary>
    public void StopCountItemsAsync() {
        var executeAction = false;

        lock (_syncLock) {
            executeAction = _isCountingItemsAsync;

            if (_isCountingItemsAsync) {
                // Cancellation is only signalled; the running task may still finish or fail and
                // invoke its own callback afterwards.
                _countItemsCancellationTokenSource.Cancel();

                _isCountingItemsAsync = false;
                _statesCountingAction = null;
            }
        }

        if (executeAction) {
            _countItemsFinishedCallback?.Invoke(0);
        }
    }

    public void CancelItemsLoading() {
        CancelPendingRequests();
    }

    public void Dispose() {
        // The handler is removed first, so OnLoadingFinished is no longer subscribed while the
        // stop methods run.
        UnregisterStatesProviderEvents();

        lock (_syncLock) {
            // The stop methods take _syncLock again; Monitor locks are reentrant on the same
            // thread, so this nesting does not block.
            StopLoadItemsAsync();
            StopCountItemsAsync();
        }
    }

    /// <summary>
    /// Takes and clears the ids under the id lock, then cancels each one with the provider outside
    /// it. A failing cancel is logged and the rest still run. For example, two pending ids with
    /// notify true give two CancelRequest calls and one finished callback.
    /// </summary>
    private void CancelPendingRequests(bool notify = true) {
        var anyRequestCancelled = false;

        Guid[] requestIds;
        lock (_requestIds) {
            requestIds = _requestIds.ToArray();
            if (requestIds.Any()) {
                anyRequestCancelled = true;
            }

            _requestIds.Clear();
        }

        foreach (var requestId in requestIds) {
            try {
                _logger.Trace("Try to CancelRequest for StatesProvider: {id}", requestId);
                _statesProvider.CancelRequest(requestId);
                _logger.Trace("CancelRequest for StatesProvider succeeded: {id}", requestId);
            }
            catch (Exception e) {
                _logger.Error(e, "Exception occurred when trying to CancelRequest for StatesProvider: {id}", requestId);
            }
        }

        if (anyRequestCancelled && notify) {
            _loadItemsFinishedCallback?.Invoke();
        }
    }

#region StateProvider-Stuff

    private void RegisterStatesProviderEvents() {
        _statesProvider.LoadingFinished += OnLoadingFinished;
    }

    private void UnregisterStatesProviderEvents() {
        _statesProvider.LoadingFinished -= OnLoadingFinished;
    }

    private void CheckFilter() {
        if (_filter == null) {
            throw new InvalidOperationException();
        }
    }

    private void OnHistoricalStatesReceived(Guid requestId, IEnumerable<ILantariaStateItem> stateItems) {
        try {
            // Null and empty batches are skipped. Results for ids no longer tracked are ignored.
            lock (_requestIds) {
                if (!_requestIds.Contains(requestId)) {
                    return;
                }
            }

            if (stateItems != null && stateItems.Any()) {
                _statesCollection.SetRange(stateItems, EventType.Historical);
            }
        }
        catch (Exception ex) {
            _logger.Error(ex);
            // A failure while storing a batch is reported through the load error callback, but the
            // id stays tracked.
            _loadItemsErrorCallback?.Invoke();
        }
    }

    /// <summary>
    /// Completion counts only for tracked ids; it removes the id, and then the finished callback
    /// runs outside the lock once per completed request.
    /// </summary>
    private void OnLoadingFinished(IDataHandlingHistoricalStatesProvider sender, HistoricalStatesLoadingFinishedEventArgs args) {
        var finished = false;

        lock (_requestIds) {
            if (_requestIds.Contains(args.RequestId)) {
                finished = true;
                _requestIds.Remove(args.RequestId);
            }
        }

        if (finished) {
            _loadItemsFinishedCallback?.Invoke();
        }
    }

    #endregion
}
