/*
 * Feeds a StateItemCollection with live state notifications delivered through one group obtained
 * from the live states provider. The group is requested in the constructor, and SetConfiguration
 * and SetFilter skip it when that request failed. SetFilter hands the filter's entities to the
 * group and copies buffer settings from the first enabled live time range criterion to the
 * collection. StartLoadItemsAsync starts the group with OnLiveStatesReceived as its callback,
 * which applies additions, updates and deletions according to the filter's state values. Counting
 * and synchronous loading throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States;

internal class StatesSubFilterControllerLive : ISubStatesFilterController {
    private readonly object _syncLock = new object();

    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(StatesSubFilterControllerLive).FullName);

    private readonly IDataHandlingLiveStatesProvider _liveStatesProvider;
    private readonly StateItemCollection _stateItemCollection;

    /// <summary>
    /// Null until AddNewGroup succeeds, and it stays null if that call threw.
    /// </summary>
    private IDataHandlingLiveStatesGroup _liveStatesGroup;

    private StatesFilter _statesFilter;

    public bool IsCountingSupported => false;

    public StatesSubFilterControllerLive(IDataHandlingLiveStatesProvider liveStatesProvider, StateItemCollection stateItemCollection) {
        _liveStatesProvider = liveStatesProvider ?? throw new ArgumentNullException(nameof(liveStatesProvider));
        _stateItemCollection = stateItemCollection ?? throw new ArgumentNullException(nameof(stateItemCollection));

        // Errors from group creation are logged and not rethrown, so construction still succeeds
        // when no group is available.
        TryCreateLiveStatesGroup();
    }

    public void SetConfiguration(LantariaConfiguration activeConfiguration) {
        lock (_syncLock) {
            _logger.Debug("Try to SetConfiguration");
            if (_liveStatesGroup != null) {
                // Copied to an array before ClearEntityIdentifiers, so the old identifiers are
                // still available after the clear.
                var stateEntityIdentifiers = _liveStatesGroup.Identifiers.ToArray();
                _liveStatesGroup.ClearEntityIdentifiers();

                if (activeConfiguration != null) {
                    // Keeps only the old identifiers that still match a state entity of the new
                    // configuration. For example, old {A, B} with configuration entities {B, C}
                    // leaves {B}. A null configuration leaves the group with no identifiers.
                    _liveStatesGroup.SetEntityIdentifiers(activeConfiguration.GetStateEntities()
                        .Where(e => stateEntityIdentifiers.Any(i => e.Identifier.Equals(i, true))).Select(e => e.Identifier).ToArray());
                }
            }

            _logger.Debug("SetConfiguration succeeded");
        }
    }

    public void SetFilter(StatesFilter statesFilter) {
        lock (_syncLock) {

            // The stored filter is read again by OnLiveStatesReceived for every later
            // notification.
            _statesFilter = statesFilter;
            if (_liveStatesGroup != null) {
                _liveStatesGroup.SetEntityIdentifiers(_statesFilter.ExtractEntities());
            }

            // Buffer settings change only when an enabled live criterion exists; otherwise the
            // collection keeps its previous limits.
            var c = _statesFilter.TimeRangeCriteria.FirstOrDefault(c => c.Enabled && c.TimeRangeSelectionMode == TimeRangeSelectionMode.Live);
            if (c != null) {
                _stateItemCollection.LimitationMode = c.LiveTimeRangeCriterion.BufferLimitationMode;
                _stateItemCollection.BufferSize = c.LiveTimeRangeCriterion.BufferSize;
                _stateItemCollection.BufferDuration = (TimeSpan)c.LiveTimeRangeCriterion.BufferDuration;
            }
        }
    }

    public ILantariaStateItem[] LoadItemsSync() {
        throw new NotSupportedException();
    }

    public long CountItemsSync() {
        throw new NotSupportedException();
    }

    public bool HasItems() {
        throw new NotSupportedException();
    }

    public void StartLoadItemsAsync() {
        lock (_syncLock) {
            // Notifications arrive through OnLiveStatesReceived after this call, not while holding
            // this lock.
            _liveStatesGroup.Start(OnLiveStatesReceived);
        }
    }

    public void StopLoadItemsAsync() {
        lock (_syncLock) {
            _liveStatesGroup.Stop();
        }
    }

    public void StartCountItemsAsync() {
        throw new NotSupportedException();
    }

    public void StopCountItemsAsync() {
        throw new NotSupportedException();
    }

    public void CancelItemsLoading() {
        lock (_syncLock) {
            _logger.Debug("Try to ClearEntityIdentifiers");
            // Only the identifier list is cleared here; the group is not stopped.
            _liveStatesGroup.ClearEntityIdentifiers();
            _logger.Debug("ClearEntityIdentifiers succeeded");
        }
    }

    public void Dispose() {
        lock (_syncLock) {
            if (_liveStatesGroup != null) {
                // Each step has its own try, so a failing Dispose still lets RemoveGroup run. Both
                // errors are logged and not rethrown.
                try {
                    _liveStatesGroup.Dispose();
                }
                catch (Exception ex) {
                    _logger.Error(ex);
                }

                try {
                    _liveStatesProvider.RemoveGroup(_liveStatesGroup.Id);
                }
                catch (Exception ex) {
                    _logger.Error(ex);
                }
            }
        }
    }

    private void TryCreateLiveStatesGroup() {
        if (_liveStatesGroup != null) {
            return;
        }

        try {
            _liveStatesGroup = _liveStatesProvider.AddNewGroup();
        }
        catch (Exception ex) {
            _logger.Error(ex, "Try to AddNewGroup in StatesSubFilterControllerLive");
        }
    }

    /// <summary>
    /// Any exception, including NotSupportedException for an unknown notification type, is logged
    /// and ends processing of the rest of that batch.
    /// </summary>
    private void OnLiveStatesReceived(IEnumerable<StateItemNotification> states) {
        try {
            foreach (var stateNotification in states) {
                switch (stateNotification.NotificationInformation.NotificationType) {
                    case LantariaItemNotificationType.Update:
                    case LantariaItemNotificationType.Addition:
                        // An empty value list means no filtering by value. Otherwise only items
                        // whose StateValue is listed are set, and a changed item whose StateValue
                        // is not listed is removed. Removals for unlisted values are ignored.
                        if (_statesFilter.StateValuesCriterion.StateValues.Any()) {
                            if (_statesFilter.StateValuesCriterion.StateValues.Contains(stateNotification.Item.StateValue)) {
                                _stateItemCollection.Set(stateNotification.Item, EventType.Live);
                            }
                            else if (stateNotification.NotificationInformation.NotificationType == LantariaItemNotificationType.Update) {
                                _stateItemCollection.Remove(stateNotification.Item);
                            }
                        }
                        else {
                            _stateItemCollection.Set(stateNotification.Item, EventType.Live);
                        }

                        break;

                    // For example, with listed values {On}, deleting an item that carries Off
                    // leaves the collection unchanged; with no listed values every deletion is
                    // applied.
                    case LantariaItemNotificationType.Deletion:
                        if (_statesFilter.StateValuesCriterion.StateValues.Any()) {
                            if (_statesFilter.StateValuesCriterion.StateValues.Contains(stateNotification.Item.StateValue)) {
                                _stateItemCollection.Remove(stateNotification.Item);
                            }
                        }
                        else {
                            _stateItemCollection.Remove(stateNotification.Item);
                        }

                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
        }
        catch (Exception exception) {
            _logger.Error(exception, "Error in OnLiveStatesReceived");
        }
    }
}
