/*
 * Combines several events providers, each keyed by a data interface identifier, behind one object
 * that owns one live group per provider and forwards their live event notifications to a single
 * callback. AddEventsProvider creates the live group and subscribes to the provider's event, and
 * RemoveEventsProvider and Dispose undo both. Constraints and entity identifiers are pushed to
 * every live group whose provider is connected; disconnected providers are only logged. Start
 * stores the callback and starts the connected groups, Stop clears the callback and stops every
 * group, and OnLiveEventsReceived hands each batch to whatever callback is set at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    /// <summary>
    /// A new instance has a fresh Id and no providers. Providers are added and removed through the
    /// internal methods, and the public methods act only on providers that got a live group.
    /// </summary>
    public class LiveEventsFacadeGroup : IDisposable
    {
        public Guid Id { get; }

        public bool IsRunning { get; private set; }

        /// <summary>
        /// Static, so every instance of this class shares this one lock and their calls are
        /// serialized against each other, not only per instance.
        /// </summary>
        private static readonly object _lock = new();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveEventsFacadeGroup));
        /// <summary>
        /// Target set of entity identifiers for the live groups, read by
        /// UpdateEntityIdentifiersOnProviderGroups and emptied by ClearEntityIdentifiers.
        /// </summary>
        private IEnumerable<ILantariaEventEntityIdentifier> _entityIdentifiers = [];
        /// <summary>
        /// Every registered provider, including any whose live group could not be created; used to
        /// unsubscribe on removal and on dispose.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, IEventsProvider> _eventsProviders = new();
        /// <summary>
        /// Only providers that got a live group, paired with that group's Guid; constraint,
        /// identifier and start/stop calls iterate this map rather than the one above.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, (IEventsProvider, Guid)> _liveEventsGroups = new();
        /// <summary>
        /// Null until Start and again after Stop; while it is null, incoming notifications are
        /// dropped.
        /// </summary>
        private Action<IEnumerable<EventItemNotification>> _callback;

        public LiveEventsFacadeGroup()
        {
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Applies the same identifier change to both maps so they stay keyed alike and later
        /// lookups by the new identifier find the provider and its group.
        /// </summary>
        internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
        {
            _eventsProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
            _liveEventsGroups.MoveItemsSafely(oldIdentifier, newIdentifier);
        }

        internal void AddEventsProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, IEventsProvider eventsProvider)
        {
            lock (_lock)
            {
                // A second add under the same identifier is ignored, so no second live group is
                // created and the handler is not attached twice for that key.
                if (_eventsProviders.ContainsKey(dataInterfaceIdentifier))
                {
                    return;
                }

                _eventsProviders.Add(dataInterfaceIdentifier, eventsProvider);

                // If group creation fails, the provider stays registered and subscribed but has no
                // live group, so constraints, identifiers and Start skip it. The group is created
                // but not started here, even while running.
                if (TryCreateLiveEventsGroup(eventsProvider, out var groupId))
                {
                    _liveEventsGroups.Add(dataInterfaceIdentifier, (eventsProvider, groupId));
                }

                eventsProvider.LiveEventsReceived += OnLiveEventsReceived;
            }
        }

        internal bool RemoveEventsProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            lock (_lock)
            {
                if (!_eventsProviders.TryGetValue(dataInterfaceIdentifier, out var eventsProvider))
                {
                    return false;
                }

                // The group is stopped first, then dropped from the map and removed from the
                // provider; the stop happens only when connected, while RemoveLiveGroup is called
                // either way and is not wrapped in a try.
                if (_liveEventsGroups.TryGetValue(dataInterfaceIdentifier, out var liveEventsGroup))
                {
                    TryStopLiveEventsGroup(liveEventsGroup.Item1, liveEventsGroup.Item2);
                    _liveEventsGroups.Remove(dataInterfaceIdentifier);
                    liveEventsGroup.Item1.RemoveLiveGroup(liveEventsGroup.Item2);
                }

                eventsProvider.LiveEventsReceived -= OnLiveEventsReceived;

                return _eventsProviders.Remove(dataInterfaceIdentifier);
            }
        }

        public void SetConstraints(IEnumerable<IEventFilterConstraint> constraints)
        {
            lock (_lock)
            {
                // Each provider is handled in its own try, so one failure is logged and the rest
                // still get their constraints. Clearing before adding replaces the group's
                // constraints instead of accumulating them.
                foreach (var (dataInterfaceidentifier, (eventsProvider, eventGroupId)) in _liveEventsGroups)
                {
                    try
                    {
                        if (eventsProvider.IsConnected)
                        {
                            eventsProvider.ClearLiveConstraints(eventGroupId);
                            eventsProvider.AddLiveConstraints(eventGroupId, constraints.ToArray());
                        }
                        else
                        {
                            _logger.Warning($"Events provider '{dataInterfaceidentifier.UniqueName}' is not connected, constraints cannot be set.");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Exception when setting constraints on event subscriptions.");
                    }
                }
            }
        }

        /// <summary>
        /// Same per-provider pattern as SetConstraints, but it only clears; disconnected providers
        /// are skipped with a warning.
        /// </summary>
        public void ClearConstraints()
        {
            lock (_lock)
            {
                foreach (var (dataInterfaceidentifier, (eventsProvider, eventGroupId)) in _liveEventsGroups)
                {
                    try
                    {
                        if (eventsProvider.IsConnected)
                        {
                            eventsProvider.ClearLiveConstraints(eventGroupId);
                        }
                        else
                        {
                            _logger.Warning($"Events provider '{dataInterfaceidentifier.UniqueName}' is not connected, constraints cannot be cleared.");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Exception when removing constraints on event subscriptions.");
                    }
                }
            }
        }

        public void SetEntityIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> entityIdentifiers)
        {
            // Stored before the lock is taken and regardless of connection;
            // UpdateEntityIdentifiersOnProviderGroups reads this field rather than the argument.
            _entityIdentifiers = entityIdentifiers;

            lock (_lock)
            {
                foreach (var (dataInterfaceidentifier, (eventsProvider, eventGroupId)) in _liveEventsGroups)
                {
                    try
                    {
                        if (eventsProvider.IsConnected)
                        {
                            UpdateEntityIdentifiersOnProviderGroups(eventsProvider, eventGroupId);
                        }
                        else
                        {
                            _logger.Warning($"Events provider '{dataInterfaceidentifier.UniqueName}' is not connected, entity identifiers cannot be set.");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Exception when setting entity identifiers on event subscriptions.");
                    }
                }
            }
        }

        public void ClearEntityIdentifiers()
        {
            // Reset so the stored target matches the cleared groups.
            _entityIdentifiers = Enumerable.Empty<ILantariaEventEntityIdentifier>();

            lock (_lock)
            {
                foreach (var (dataInterfaceidentifier, (eventsProvider, eventGroupId)) in _liveEventsGroups)
                {
                    try
                    {
                        if (eventsProvider.IsConnected)
                        {
                            eventsProvider.ClearLiveIdentifiers(eventGroupId);
                        }
                        else
                        {
                            _logger.Warning($"Events provider '{dataInterfaceidentifier.UniqueName}' is not connected, entity identifiers cannot be cleared.");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Exception when clearing entitie identifiers on event subscriptions.");
                    }
                }
            }
        }

        /// <summary>
        /// Collects the current identifiers of every connected live group into a new list; an
        /// identifier held by two groups appears twice, and with no connected provider the list is
        /// empty.
        /// </summary>
        public IEnumerable<ILantariaEventEntityIdentifier> GetIdentifiers()
        {
            lock (_lock)
            {
                var identifiers = new List<ILantariaEventEntityIdentifier>();

                foreach (var (dataInterfaceidentifier, (eventsProvider, eventGroupId)) in _liveEventsGroups)
                {
                    try
                    {
                        if (eventsProvider.IsConnected)
                        {
                            identifiers.AddRange(eventsProvider.GetLiveIdentifiers(eventGroupId));
                        }
                        else
                        {
                            _logger.Warning($"Events provider '{dataInterfaceidentifier.UniqueName}' is not connected, identifiers cannot be fetched.");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Exception when getting identifiers on event subscriptions.");
                    }
                }

                return identifiers;
            }
        }

        public void Start(Action<IEnumerable<EventItemNotification>> callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            lock (_lock)
            {
                if (IsRunning)
                {
                    throw new InvalidOperationException("LiveEventsGroup is already running.");
                }

                // Where is lazy, so IsConnected is read once by Any and again by ForEach, and a
                // provider can drop out between the two.
                var liveEventsGroups = _liveEventsGroups.Where((group) => group.Value.Item1.IsConnected);

                // Throws before the callback is stored, so a failed Start leaves the object
                // stopped.
                if (!liveEventsGroups.Any())
                {
                    throw new InvalidOperationException("No event provider is connected.");
                }

                _callback = callback;
                // A group that fails to start is only logged; IsRunning becomes true whenever at
                // least one provider looked connected, even if every start failed.
                liveEventsGroups.ForEach(group =>
                {
                    if (!TryStartLiveEventsGroup(group.Value.Item1, group.Value.Item2))
                    {
                        _logger.Error("Failed to start live events group.");
                    }
                });
                IsRunning = true;
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                if (!IsRunning)
                {
                    throw new InvalidOperationException("LiveEventsGroup is not running.");
                }

                // The flag and callback are cleared before the groups are stopped, so
                // notifications raised while stopping reach no callback. Every group is asked to
                // stop, including ones Start skipped; a disconnected one returns false and logs an
                // error.
                IsRunning = false;
                _callback = null;
                _liveEventsGroups.Values.ForEach((group) =>
                {
                    if (!TryStopLiveEventsGroup(group.Item1, group.Item2))
                    {
                        _logger.Error($"Failed to stop live events group.");
                    }
                });
            }
        }

        /// <summary>
        /// Returns false with Guid.Empty for a null provider or when AddLiveGroup throws; the
        /// exception is logged, not rethrown.
        /// </summary>
        private static bool TryCreateLiveEventsGroup(IEventsProvider eventsProvider, out Guid id)
        {
            if (eventsProvider == null)
            {
                id = Guid.Empty;
                return false;
            }

            try
            {
                id = eventsProvider.AddLiveGroup();
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Exception when adding live group to events provider.");
                id = Guid.Empty;
                return false;
            }
        }

        private static bool TryStartLiveEventsGroup(IEventsProvider eventsProvider, Guid id)
        {
            try
            {
                // The connection check comes first, so a disconnected provider reports failure
                // without being called; TimeSpan.MaxValue, the largest value of the type, is
                // passed as the depth in the past.
                return eventsProvider.IsConnected && eventsProvider.TryStartLiveGroupWithDepthInPast(id, TimeSpan.MaxValue);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Exception when starting live group on events provider.");
                return false;
            }
        }

        private static bool TryStopLiveEventsGroup(IEventsProvider eventsProvider, Guid id)
        {
            try
            {
                return eventsProvider.IsConnected && eventsProvider.TryStopLiveGroup(id);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Exception when stopping live group on events provider.");
                return false;
            }
        }

        /// <summary>
        /// Makes the group's identifiers match _entityIdentifiers by removing only the extras and
        /// adding only the missing ones. Example: the group holds A and B and the target is B and
        /// C, so A is removed, C is added and B is left alone.
        /// </summary>
        private void UpdateEntityIdentifiersOnProviderGroups(IEventsProvider eventProvider, Guid eventGroupId)
        {
            var liveEventsGroupIdentifiers = eventProvider.GetLiveIdentifiers(eventGroupId);

            // Membership uses Enumerable.Contains, so two identifiers count as the same according
            // to the identifier type's Equals.
            eventProvider.RemoveLiveIdentifiers(eventGroupId, [.. liveEventsGroupIdentifiers.Where(i => !_entityIdentifiers.Contains(i))]);
            eventProvider.AddLiveIdentifiers(eventGroupId, [.. _entityIdentifiers.Where(i => !liveEventsGroupIdentifiers.Contains(i))]);
        }

        public void Dispose()
        {
            lock (_lock)
            {
                // Monitor locks are reentrant, so Stop can take the same lock again from inside
                // this block.
                if (IsRunning)
                {
                    Stop();
                }
            }

            // This runs outside the lock. Only the live groups created here are removed from
            // each provider.
            _liveEventsGroups.Values.ForEach(group => group.Item1.RemoveLiveGroup(group.Item2));
            _liveEventsGroups.Clear();
            // Unsubscribes from every registered provider, including those that never got a live
            // group.
            _eventsProviders.Values.ForEach(provider =>
            {
                provider.LiveEventsReceived -= OnLiveEventsReceived;
            });
            _eventsProviders.Clear();
        }

        /// <summary>
        /// Runs without the lock on whatever thread the provider raises the event; exceptions from
        /// the callback are logged so they do not propagate back to the code that raised the event.
        /// </summary>
        private void OnLiveEventsReceived(object sender, LiveEventsReceivedEventArgs args)
        {
            var eventItemNotifications = args.EventItemNotifications;

            try
            {
                _callback?.Invoke(eventItemNotifications);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Exception in user handler on new event notification.");
            }
        }
    }
}
