/*
 * Bundles one live data group on each of several data interface providers into a unit that is
 * started, stopped and given entity identifiers together. AddLiveDataProvider creates a group on a
 * provider and subscribes to its LiveDataReceived event. SetEntityIdentifiers, UpdateRate, Start
 * and Stop then act on every registered group, skipping providers that are not connected. Received
 * items reach the callback passed to Start only while it is set and only for group ids this
 * instance owns. Most members lock a static object, so all instances of the class serialize
 * against each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces;

/// <summary>
///     Groups LiveDataProviders which can run multiple live data groups on the same LANTARIA datainterface
/// </summary>
public class LiveDataFacadeGroup(ConfigurationFacade configurationFacade) : IDisposable
{
    /// <summary>
    /// Static, so a single lock is shared by every LiveDataFacadeGroup, not one lock per instance.
    /// </summary>
    private static readonly object _lock = new();
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveDataFacadeGroup));
    private readonly ConfigurationFacade _configurationFacade = configurationFacade;
    /// <summary>
    /// Maps each data interface to its provider and to the group id this instance created on that
    /// provider.
    /// </summary>
    private readonly Dictionary<IDataInterfaceIdentifier, (ILiveDataProvider, Guid)> _liveDataGroups = [];
    private Action<IEnumerable<ILantariaDataItem>> _callback;
    private TimeSpan _updateRate;
    public Guid Id { get; } = Guid.NewGuid();

    public TimeSpan UpdateRate
    {
        get => _updateRate;
        // The new rate is stored even when no group receives it; only connected providers are
        // asked to change, and the others just log a warning.
        set
        {
            _updateRate = value;
            lock (_lock)
            {
                _liveDataGroups.ForEach(g =>
                {
                    if (g.Value.Item1.IsConnected)
                    {
                        g.Value.Item1.ChangeUpdateRate(g.Value.Item2, _updateRate);
                    }
                    else
                    {
                        _logger.Warning($"Tried to change UpdateRate for {g.Key.UniqueName}, but it's not connected");
                    }
                });
            }
        }
    }

    public bool IsRunning { get; private set; }

    public IEnumerable<ILantariaDataEntityIdentifier> Identifiers
    {
        get
        {
            lock (_lock)
            {
                // Copied into an array inside the lock, so callers get a snapshot that later
                // changes to the dictionary do not affect.
                return _liveDataGroups.Values.SelectMany(t => t.Item1.Identifiers).ToArray();
            }
        }
    }

    internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
    {
        _ = _liveDataGroups.MoveItemsSafely(oldIdentifier, newIdentifier);
    }

    internal void AddLiveDataProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, ILiveDataProvider liveDataProvider)
    {
        lock (_lock)
        {
            // A second provider for an already registered interface is ignored without creating a
            // group on it.
            if (_liveDataGroups.ContainsKey(dataInterfaceIdentifier))
            {
                return;
            }

            // The event handler is attached only after the group exists, and a failed creation
            // leaves no entry, so the same interface can be added again later.
            if (TryCreateLiveDataGroup(liveDataProvider, out var liveGroupId))
            {
                _liveDataGroups.Add(dataInterfaceIdentifier, (liveDataProvider, liveGroupId));
                liveDataProvider.LiveDataReceived += OnLiveDataReceived;
            }
        }
    }

    internal bool RemoveLiveDataProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
    {
        lock (_lock)
        {
            if (!_liveDataGroups.TryGetValue(dataInterfaceIdentifier, out var value))
            {
                return false;
            }

            // Stops the group before detaching the handler and deleting the group, then drops the
            // entry; the result is false only when the interface was never registered.
            StopLiveDataGroup(value.Item1, value.Item2);
            value.Item1.LiveDataReceived -= OnLiveDataReceived;
            value.Item1.RemoveGroup(value.Item2);
            return _liveDataGroups.Remove(dataInterfaceIdentifier);
        }
    }

    public void SetEntityIdentifiers(IEnumerable<ILantariaDataEntityIdentifier> entityIdentifiers)
    {
        lock (_lock)
        {
            foreach (var pair in _liveDataGroups)
            {
                try
                {
                    var provider = pair.Value.Item1;
                    if (provider.IsConnected)
                    {
                        // Keeps only requested identifiers that the configuration resolves for
                        // this interface, so each provider gets its own subset.
                        var validDataEntityIdentifiers = entityIdentifiers
                            .Where(i => _configurationFacade.TryGetDataEntityForDataInterfaceIdentifier(pair.Key, i.Id, i.SubId, out _));

                        var groupId = pair.Value.Item2;
                        var liveDataGroupIdentifiers = provider.GetLiveIdentifiers(groupId).ToArray();
                        // Applies only the difference: with live {A,B} and valid {B,C}, A is
                        // removed, C is added and B is left untouched.
                        provider.RemoveLiveIdentifiers(groupId, liveDataGroupIdentifiers.Where(i => !validDataEntityIdentifiers.Contains(i)).ToArray());
                        provider.AddLiveIdentifiers(groupId, validDataEntityIdentifiers.Where(i => !liveDataGroupIdentifiers.Contains(i)).ToArray());
                    }
                    else
                    {
                        _logger.Warning($"Tried to SetEntityIdentifiers for {pair.Key.UniqueName} - provider is not connected");
                    }
                }
                catch (Exception e)
                {
                    // Each provider's failure is caught separately, so the remaining providers are
                    // still updated.
                    _logger.Error(e, "SetEntityIdentifiers failed");
                }
            }
        }
    }

    public void ClearEntityIdentifiers()
    {
        lock (_lock)
        {
            foreach (var pair in _liveDataGroups)
            {
                try
                {
                    var provider = pair.Value.Item1;
                    if (provider.IsConnected)
                    {
                        // Failures are handled per provider, as in SetEntityIdentifiers.
                        provider.ClearLiveIdentifiers(pair.Value.Item2);
                    }
                    else
                    {
                        _logger.Warning($"Tried to ClearEntityIdentifiers for {pair.Key.UniqueName} - provider is not connected");
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ClearEntityIdentifiers failed");
                }
            }
        }
    }

    public void Start(Action<IEnumerable<ILantariaDataItem>> callback)
    {
        ExceptionHelper.ThrowIfNull(callback, nameof(callback));

        lock (_lock)
        {
            if (IsRunning)
            {
                throw new InvalidOperationException("Tried to Start more than once");
            }

            // Only connected providers are started; with none connected, Start throws and the
            // instance stays stopped.
            var liveDataProviders = _liveDataGroups.Where(g => g.Value.Item1.IsConnected);
            if (!liveDataProviders.Any())
            {
                throw new InvalidOperationException("Tried to Start without any connected dataProviders");
            }

            _callback = callback;
            liveDataProviders.ForEach(group =>
            {
                // A group that fails to start is only logged, and IsRunning still becomes true
                // once at least one connected provider exists.
                if (!TryStartLiveDataGroup(group.Value.Item1, group.Value.Item2))
                {
                    _logger.Error("Failed to start LiveDataGroup");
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
                throw new InvalidOperationException("Tried to Stop while not running");
            }

            IsRunning = false;
            // Clearing the callback first means events that arrive while the groups are being
            // stopped are dropped in OnLiveDataReceived.
            _callback = null;
            _liveDataGroups.Values.ForEach(t => StopLiveDataGroup(t.Item1, t.Item2));
        }
    }

    public void Dispose()
    {
        lock (_lock)
        {
            // Stop throws when not running, so it is only called while running.
            if (IsRunning)
            {
                Stop();
            }
        }

        // After stopping, every provider loses this instance's handler and group, and the
        // dictionary is emptied.
        _liveDataGroups.Values.ForEach((value) =>
        {
            value.Item1.LiveDataReceived -= OnLiveDataReceived;
            value.Item1.RemoveGroup(value.Item2);
        });

        _liveDataGroups.Clear();
    }

    private static bool TryCreateLiveDataGroup(ILiveDataProvider liveDataProvider, out Guid liveDataGroupId)
    {
        // A null provider or a throwing AddGroup yields false with Guid.Empty, and the caller then
        // registers nothing.
        if (liveDataProvider == null)
        {
            liveDataGroupId = Guid.Empty;
            return false;
        }

        try
        {
            liveDataGroupId = liveDataProvider.AddGroup();
            return true;
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to create live data group");
            liveDataGroupId = Guid.Empty;
            return false;
        }
    }

    private static bool TryStartLiveDataGroup(ILiveDataProvider provider, Guid groupId)
    {
        try
        {
            // Returns false when the provider is disconnected, when it reports a failed start, or
            // when it throws.
            return provider.IsConnected && provider.TryStartLiveGroup(groupId);
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to start live data group");
            return false;
        }
    }

    private static void StopLiveDataGroup(ILiveDataProvider provider, Guid groupId)
    {
        try
        {
            // Disconnected providers are skipped, the result of TryStopLiveGroup is ignored and
            // exceptions are only logged, so callers continue with their cleanup.
            if (provider.IsConnected)
            {
                provider.TryStopLiveGroup(groupId);
            }
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to stop live data group");
        }
    }

    private void OnLiveDataReceived(object sender, LiveDataReceivedEventArgs args)
    {
        // Events without items, and events of another facade group on a shared provider, never
        // reach the callback.
        if (args.DataItems == null || !_liveDataGroups.Values.Any(g => g.Item2 == args.GroupId))
        {
            return;
        }

        try
        {
            // Exceptions thrown by the callback are logged here and never propagate back to the
            // provider raising the event.
            _callback?.Invoke(args.DataItems);
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to publish live data");
        }
    }
}
