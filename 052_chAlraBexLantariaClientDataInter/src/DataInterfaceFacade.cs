/*
 * Keeps a lock-guarded list of data interfaces and plugs each interface's providers into eight
 * per-kind facades: configuration, analysis parameters, and historical and live data, states and
 * events. Adding, removing and reconnecting follow one sequence: unhook the interface events,
 * connect, let subscribers of DataInterfacesRequireUpdate weigh pending updates, disconnect the
 * rejected interfaces, register providers for the valid connected ones, raise notifications, then
 * hook the events again. Afterwards the interfaces' own connection-state, time-zone and identifier
 * events keep the facades current and are passed on as this class's events. Interfaces removed
 * from the list are disconnected and disposed here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces;

public class DataInterfaceFacade : IDisposable
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("CommunicationManager");

    /// <summary>
    /// Membership is tested with Contains, so an interface is matched by its default equality. Read
    /// only under _dataInterfacesLock.
    /// </summary>
    private readonly List<IDataInterface> _dataInterfaces = [];

    /// <summary>
    /// The recursion policy lets a thread that already holds this lock enter it again rather than
    /// get a LockRecursionException.
    /// </summary>
    private readonly ReaderWriterLockSlim _dataInterfacesLock =
        new(LockRecursionPolicy.SupportsRecursion);

    public event EventHandler<DataInterfaceFacade, EventArgs>? DataInterfacesChanged;

    public event EventHandler<DataInterfaceFacade, EventArgs>? ConnectionsChanged;

    /// <summary>
    /// Raised synchronously from inside add and reconnect, before any provider is registered.
    /// Subscribers get the required and mandatory lists and can set Cancel to reject the interfaces
    /// whose update is required but not mandatory.
    /// </summary>
    public event EventHandler<DataInterfaceFacade, DataInterfacesUpdateEventArgs>? DataInterfacesRequireUpdate;

    public event EventHandler<DataInterfaceFacade, EventArgs>? TimeZoneInfoChanged;

    public IEnumerable<IDataInterface> DataInterfaces
    {
        get
        {
            _dataInterfacesLock.EnterReadLock();
            try
            {
                // Returns a copy, so callers enumerate without holding the lock and don't see
                // later adds or removes.
                return _dataInterfaces.ToArray();
            }
            finally
            {
                _dataInterfacesLock.ExitReadLock();
            }
        }
    }

    public ConfigurationFacade ConfigurationFacade { get; }
    public AnalysisParametersFacade AnalysisParametersFacade { get; }

    public HistoricalDataFacade HistoricalDataFacade { get; }

    public LiveDataFacade LiveDataFacade { get; }

    public HistoricalStatesFacade HistoricalStatesFacade { get; }

    public LiveStatesFacade LiveStatesFacade { get; }

    public HistoricalEventsFacade HistoricalEventsFacade { get; }

    public LiveEventsFacade LiveEventsFacade { get; }

    /// <summary>
    /// Like the five checks below, this asks only whether any held interface declares the support.
    /// Connection state is not consulted, so it can be true while that interface is disconnected.
    /// </summary>
    public bool CanLoadHistoricalData
    {
        get
        {
            _dataInterfacesLock.EnterReadLock();
            try
            {
                return _dataInterfaces.Any(SupportHistoricalData);
            }
            finally
            {
                _dataInterfacesLock.ExitReadLock();
            }
        }
    }

    public bool CanLoadLiveData
    {
        get
        {
            _dataInterfacesLock.EnterReadLock();
            try
            {
                return _dataInterfaces.Any(SupportLiveData);
            }
            finally
            {
                _dataInterfacesLock.ExitReadLock();
            }
        }
    }

    public bool CanLoadHistoricalStates
    {
        get
        {
            _dataInterfacesLock.EnterReadLock();
            try
            {
                return _dataInterfaces.Any(SupportHistoricalStates);
            }
            finally
            {
                _dataInterfacesLock.ExitReadLock();
            }
        }
    }
    public bool CanLoadLiveStates
    {
        get
        {
            _dataInterfacesLock.EnterReadLock();
            try
            {
                return _dataInterfaces.Any(SupportLiveStates);
            }
            finally
            {
                _dataInterfacesLock.ExitReadLock();
            }
        }
    }

    public bool CanLoadHistoricalEvents
    {
        get
        {
            _dataInterfacesLock.EnterReadLock();
            try
            {
                return _dataInterfaces.Any(SupportHistoricalEvents);
            }
            finally
            {
                _dataInterfacesLock.ExitReadLock();
            }
        }
    }

    public bool CanLoadLiveEvents
    {
        get
        {
            _dataInterfacesLock.EnterReadLock();
            try
            {
                return _dataInterfaces.Any(SupportLiveEvents);
            }
            finally
            {
                _dataInterfacesLock.ExitReadLock();
            }
        }
    }

    public DataInterfaceFacade()
    {
        // Created first because the historical data, live data, historical states and historical
        // events facades take it in their constructors.
        ConfigurationFacade = new ConfigurationFacade();
        AnalysisParametersFacade = new AnalysisParametersFacade();
        HistoricalDataFacade = new HistoricalDataFacade(ConfigurationFacade);
        LiveDataFacade = new LiveDataFacade(ConfigurationFacade);
        HistoricalStatesFacade = new HistoricalStatesFacade(ConfigurationFacade);
        LiveStatesFacade = new LiveStatesFacade();
        HistoricalEventsFacade = new HistoricalEventsFacade(ConfigurationFacade);
        LiveEventsFacade = new LiveEventsFacade();
    }

    /// <summary>
    /// Only the given interfaces in the Disconnected state are handled, and they are not checked
    /// against the held list. Their events are unhooked while connecting, so a Connected
    /// notification cannot register providers before the update check has run. All of them,
    /// including those that failed to connect, are hooked again at the end.
    /// </summary>
    public void ReconnectDataInterfacesIfNeeded(IEnumerable<IDataInterface> dataInterfaces)
    {
        IDataInterface[] dataInterfacesNotConnected =
            dataInterfaces.Where(d => d.ConnectionState.State == ConnectedObjectConnectionState.Disconnected).ToArray();
        if (!dataInterfacesNotConnected.Any())
        {
            // Nothing was disconnected, so no handlers are touched and no event is raised.
            return;
        }

        dataInterfacesNotConnected.ForEach(UnregisterDataInterfaceEvents);

        foreach (IDataInterface dataInterface in dataInterfacesNotConnected)
        {
            // Failures are swallowed without logging here. An interface that did not connect stays
            // out of the valid set because that set keeps only connected interfaces.
            TryConnectDataInterface(dataInterface);
        }

        CheckDataInterfacesUpdate(dataInterfacesNotConnected, out IEnumerable<IDataInterface> validDataInterfaces);

        // Interfaces that connected but were rejected by the update check (mandatory update, or a
        // required update the subscriber cancelled) are disconnected again. Any state other than
        // Disconnected counts here.
        dataInterfacesNotConnected.Where(d => d.ConnectionState.State != ConnectedObjectConnectionState.Disconnected &&
                                              !validDataInterfaces.Contains(d))
            .ForEach(d => d.Disconnect());

        // Filtered again for IsConnected, which drops any interface that lost its connection after
        // the update check.
        IDataInterface[] validReconnectedDataInterfaces = validDataInterfaces.Where(di => di.IsConnected).ToArray();
        SetProviders(validReconnectedDataInterfaces);
        validReconnectedDataInterfaces.ForEach(ConfigurationFacade.HandleConnectionRecovered);
        // ConnectionsChanged fires only when at least one interface actually came back.
        if (validReconnectedDataInterfaces.Any()) NotifyConnectionsChanged();

        dataInterfacesNotConnected.ForEach(RegisterDataInterfaceEvents);
    }

    /// <summary>
    /// Returns true on every path. For example, with A and B held, adding {B, C, D} and removing
    /// {D, A}: Except leaves {B, C}, B is already held, so only C is added. D is not held, so only
    /// A is removed, and B and C remain.
    /// </summary>
    public bool AddRemoveDataInterfaces(IEnumerable<IDataInterface> dataInterfacesToAdd,
        IEnumerable<IDataInterface> dataInterfacesToRemove)
    {
        bool atLeastOneRemovedIsConnected = false;
        IDataInterface[] newDataInterfaces;
        IDataInterface[] dataInterfacesToRemoveExisting;

        // The upgradeable read lock lets the diff be computed while readers continue. It is raised
        // to a write lock only when something actually changes.
        _dataInterfacesLock.EnterUpgradeableReadLock();
        try
        {
            newDataInterfaces =
                dataInterfacesToAdd.Except(dataInterfacesToRemove).Where(d => !_dataInterfaces.Contains(d)).ToArray();
            dataInterfacesToRemoveExisting =
                dataInterfacesToRemove.Where(d => _dataInterfaces.Contains(d)).ToArray();

            // No-op call: nothing is connected or released, and no event is raised.
            if (!newDataInterfaces.Any() && !dataInterfacesToRemoveExisting.Any()) return true;

            _dataInterfacesLock.EnterWriteLock();
            try
            {
                foreach (IDataInterface newDataInterface in newDataInterfaces)
                {
                    _dataInterfaces.Add(newDataInterface);
                }

                foreach (IDataInterface dataInterfaceToRemove in dataInterfacesToRemoveExisting)
                {
                    // Read before removal so ConnectionsChanged can be raised when a live
                    // connection disappears.
                    atLeastOneRemovedIsConnected |= dataInterfaceToRemove.IsConnected;
                    _dataInterfaces.Remove(dataInterfaceToRemove);
                }
            }
            finally
            {
                _dataInterfacesLock.ExitWriteLock();
            }
        }
        finally
        {
            _dataInterfacesLock.ExitUpgradeableReadLock();
        }

        // Runs after the lock is released. It removes providers, disconnects and disposes the
        // removed interfaces.
        UnregisterAndReleaseDataInterface(dataInterfacesToRemoveExisting.ToArray());

        foreach (IDataInterface dataInterface in newDataInterfaces)
        {
            // A failed connection is logged, but the interface stays in the list. Its events are
            // still hooked below, so a later Connected notification can register its providers.
            if (!TryConnectDataInterface(dataInterface))
            {
                _logger.Error("Could not connect data interface " + dataInterface.ConnectionName);
            }
        }

        CheckDataInterfacesUpdate(newDataInterfaces, out IEnumerable<IDataInterface> validDataInterfacesToAdd);

        // Same rejection step as in reconnect: connected but invalid new interfaces are
        // disconnected, yet they remain in the list.
        newDataInterfaces.Where(d => d.ConnectionState.State != ConnectedObjectConnectionState.Disconnected &&
                                     !validDataInterfacesToAdd.Contains(d))
            .ForEach(d => d.Disconnect());

        IDataInterface[] validAddedDataInterfaces = validDataInterfacesToAdd
            .Where(di => di.IsConnected).ToArray();
        SetProviders(validAddedDataInterfaces);

        // Raised unconditionally here because the early return already excluded the no-change
        // case.
        NotifyDataInterfacesChanged();
        if (validAddedDataInterfaces.Any() || atLeastOneRemovedIsConnected) NotifyConnectionsChanged();

        // Hooked last so connection changes during the steps above don't reach
        // OnDataInterfaceConnectionStateChanged.
        newDataInterfaces.ForEach(RegisterDataInterfaceEvents);

        return true;
    }

    /// <summary>
    /// Unlike AddRemoveDataInterfaces, this releases every interface while holding the write lock.
    /// The events are raised only after the lock is freed.
    /// </summary>
    public void Clear()
    {
        bool atLeastOneRemovedIsConnected;

        _dataInterfacesLock.EnterWriteLock();
        try
        {
            // Computed before release because release disconnects the interfaces.
            atLeastOneRemovedIsConnected = _dataInterfaces.Any(i => i.IsConnected);
            UnregisterAndReleaseDataInterface(_dataInterfaces.ToArray());
            _dataInterfaces.Clear();
        }
        finally
        {
            _dataInterfacesLock.ExitWriteLock();
        }

        NotifyDataInterfacesChanged();
        if (atLeastOneRemovedIsConnected) NotifyConnectionsChanged();
    }

    /// <summary>
    /// The worker is not started here. Its completion handler unhooks itself and disposes it, so a
    /// worker that completes is disposed by this class.
    /// </summary>
    public IBackgroundWorker GetDataInterfacesUpdater(IEnumerable<IDataInterface> dataInterfacesToUpdate)
    {
        DataInterfacesUpdateBackgroundWorker updater = new DataInterfacesUpdateBackgroundWorker(dataInterfacesToUpdate);
        updater.RunWorkerCompleted += OnDataInterfacesUpdateWorkerRunWorkerCompleted;
        return updater;
    }

    public void Dispose()
    {
        // Clear runs first so every provider is removed from the facades, and every interface
        // disposed, before the facades themselves are disposed.
        Clear();

        ConfigurationFacade.Dispose();
        AnalysisParametersFacade.Dispose();
        HistoricalDataFacade.Dispose();
        LiveDataFacade.Dispose();
        HistoricalStatesFacade.Dispose();
        LiveStatesFacade.Dispose();
        HistoricalEventsFacade.Dispose();
        LiveEventsFacade.Dispose();
    }

    private void RegisterDataInterfaceEvents(IDataInterface dataInterface)
    {
        dataInterface.ConnectionStateChanged += OnDataInterfaceConnectionStateChanged;
        dataInterface.TimeZoneInfoChanged += OnDataInterfaceTimeZoneChanged;
        dataInterface.DataInterfaceIdentifierChanged += OnDataInterfaceIdentifierChanged;
    }

    /// <summary>
    /// Removing a handler that is not attached does nothing in C#, so calling this on an already
    /// unhooked interface is harmless.
    /// </summary>
    private void UnregisterDataInterfaceEvents(IDataInterface dataInterface)
    {
        dataInterface.ConnectionStateChanged -= OnDataInterfaceConnectionStateChanged;
        dataInterface.TimeZoneInfoChanged -= OnDataInterfaceTimeZoneChanged;
        dataInterface.DataInterfaceIdentifierChanged -= OnDataInterfaceIdentifierChanged;
    }

    /// <summary>
    /// Only connected interfaces are asked about updates; for a disconnected one, updateMandatory
    /// stays false. Example: A needs no update, B's update is required, C's is required and
    /// mandatory. Required is {B, C} and mandatory is {C}, the event is raised, and the valid set
    /// is {A, B}, or {A} if Cancel is set.
    /// </summary>
    private void CheckDataInterfacesUpdate(IEnumerable<IDataInterface> dataInterfaces,
        out IEnumerable<IDataInterface> validDataInterfaces)
    {
        List<IDataInterface> updateRequiredDataInterfaces = [];
        List<IDataInterface> updateMandatoryDataInterfaces = [];
        foreach (IDataInterface dataInterface in dataInterfaces)
        {
            bool updateMandatory = false;
            if (dataInterface.IsConnected && dataInterface.IsUpdateRequired(out updateMandatory)) updateRequiredDataInterfaces.Add(dataInterface);

            // Checked apart from the return value, so an interface reporting mandatory without
            // required is still excluded.
            if (updateMandatory) updateMandatoryDataInterfaces.Add(dataInterface);
        }

        // No subscriber is asked when nothing needs an update. The valid set is then just the
        // connected interfaces.
        if (!updateRequiredDataInterfaces.Any() && !updateMandatoryDataInterfaces.Any())
        {
            validDataInterfaces = dataInterfaces.Where(i => i.IsConnected).ToArray();
            return;
        }

        DataInterfacesUpdateEventArgs args =
            new DataInterfacesUpdateEventArgs(updateRequiredDataInterfaces, updateMandatoryDataInterfaces);
        NotifyDataInterfacesRequireUpdate(args);

        // Mandatory updates exclude an interface whatever the subscriber decides. Required ones
        // exclude it only when Cancel is set.
        validDataInterfaces = dataInterfaces.Where(i => i.IsConnected).Except(updateMandatoryDataInterfaces);
        if (args.Cancel) validDataInterfaces = validDataInterfaces.Except(updateRequiredDataInterfaces);
        // Materialised so the result doesn't re-evaluate IsConnected lazily when callers enumerate
        // it later.
        validDataInterfaces = validDataInterfaces.ToArray();
    }

    private bool TryConnectDataInterface(IDataInterface dataInterface)
    {
        // Connecting, recovering or connected interfaces count as success without calling Connect.
        if (dataInterface.ConnectionState.State != ConnectedObjectConnectionState.Disconnected) return true;

        try
        {
            dataInterface.Connect();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Events are unhooked first, so the disconnect below doesn't trigger ConnectionsChanged or
    /// re-register providers. Providers are removed from every facade before Disconnect and
    /// Dispose. A single try wraps the whole loop, so one exception is logged and the interfaces
    /// after it in the array are not processed.
    /// </summary>
    private void UnregisterAndReleaseDataInterface(params IDataInterface[] dataInterfaces)
    {
        if (dataInterfaces.Length == 0) return;

        try
        {
            foreach (IDataInterface dataInterface in dataInterfaces) UnregisterDataInterfaceEvents(dataInterface);

            // Configuration providers are removed in one batch call; the other facades are updated
            // per identifier.
            ConfigurationFacade.RemoveConfigurationProvider(dataInterfaces.Select(i => i.Identifier).ToArray());

            foreach (IDataInterface dataInterface in dataInterfaces)
            {
                AnalysisParametersFacade.RemoveAnalysisParametersProvider(dataInterface.Identifier);
                HistoricalDataFacade.RemoveHistoricalDataProvider(dataInterface.Identifier);
                LiveDataFacade.RemoveLiveDataProvider(dataInterface.Identifier);
                HistoricalStatesFacade.RemoveStatesProvider(dataInterface.Identifier);
                LiveStatesFacade.RemoveStatesProvider(dataInterface.Identifier);
                HistoricalEventsFacade.RemoveEventsProvider(dataInterface.Identifier);
                LiveEventsFacade.RemoveEventsProvider(dataInterface.Identifier);

                if (dataInterface.IsConnected) dataInterface.Disconnect();

                dataInterface.Dispose();
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error releasing data interface");
        }
    }

    /// <summary>
    /// Configuration and analysis-parameter providers are added for every interface given. For the
    /// six data kinds, the provider is added when supported and removed otherwise, so a reconnect
    /// after a support change drops the stale registration.
    /// </summary>
    private void SetProviders(params IDataInterface[] dataInterfaces)
    {
        if (dataInterfaces.Length == 0) return;

        ConfigurationFacade.AddConfigurationProviders(dataInterfaces
            .Select(i => (i.Identifier, i.ConfigurationProvider)).ToArray());

        foreach (IDataInterface dataInterface in dataInterfaces)
        {
            AnalysisParametersFacade.AddAnalysisParametersProvider(dataInterface.Identifier,
                dataInterface.AnalysisParametersProvider);

            if (SupportHistoricalData(dataInterface))
                HistoricalDataFacade.AddHistoricalDataProvider(dataInterface.Identifier,
                    dataInterface.HistoricalDataProvider);
            else
                HistoricalDataFacade.RemoveHistoricalDataProvider(dataInterface.Identifier);

            if (SupportLiveData(dataInterface))
                LiveDataFacade.AddLiveDataProvider(dataInterface.Identifier, dataInterface.LiveDataProvider);
            else
                LiveDataFacade.RemoveLiveDataProvider(dataInterface.Identifier);

            if (SupportHistoricalStates(dataInterface))
                HistoricalStatesFacade.AddStatesProvider(dataInterface.Identifier, dataInterface.StatesProvider);
            else
                HistoricalStatesFacade.RemoveStatesProvider(dataInterface.Identifier);

            if (SupportLiveStates(dataInterface))
                LiveStatesFacade.AddStatesProvider(dataInterface.Identifier, dataInterface.StatesProvider);
            else
                LiveStatesFacade.RemoveStatesProvider(dataInterface.Identifier);

            if (SupportHistoricalEvents(dataInterface))
                HistoricalEventsFacade.AddEventsProvider(dataInterface.Identifier, dataInterface.EventsProvider);
            else
                HistoricalEventsFacade.RemoveEventsProvider(dataInterface.Identifier);

            if (SupportLiveEvents(dataInterface))
                LiveEventsFacade.AddEventsProvider(dataInterface.Identifier, dataInterface.EventsProvider);
            else
                LiveEventsFacade.RemoveEventsProvider(dataInterface.Identifier);
        }
    }

    private static bool SupportHistoricalData(IDataInterface dataInterface) =>
        dataInterface.HistoricalDataSupport == DataSupport.Supported;

    private static bool SupportLiveData(IDataInterface dataInterface) => dataInterface.LiveDataSupport == DataSupport.Supported;
    /// <summary>
    /// States support needs both the interface flag and a non-null states provider whose own flag
    /// is true. The property pattern yields false for a null provider. The events checks below
    /// follow the same rule.
    /// </summary>
    private static bool SupportHistoricalStates(IDataInterface dataInterface) => dataInterface.IsStatesSupported &&
                                                                                 dataInterface.StatesProvider is
                                                                                     { AreHistoricalStatesSupported: true };

    private static bool SupportLiveStates(IDataInterface dataInterface) => dataInterface.IsStatesSupported &&
                                                                           dataInterface.StatesProvider is
                                                                               { AreLiveStatesSupported: true };

    private static bool SupportHistoricalEvents(IDataInterface dataInterface) => dataInterface.IsEventsSupported &&
                                                                                 dataInterface.EventsProvider is
                                                                                     { AreHistoricalEventsSupported: true };

    private static bool SupportLiveEvents(IDataInterface dataInterface) => dataInterface.IsEventsSupported &&
                                                                           dataInterface.EventsProvider is
                                                                               { AreLiveEventsSupported: true };

    private void NotifyDataInterfacesChanged() => DataInterfacesChanged?.Invoke(this, EventArgs.Empty);

    private void NotifyConnectionsChanged() => ConnectionsChanged?.Invoke(this, EventArgs.Empty);

    private void NotifyDataInterfacesRequireUpdate(DataInterfacesUpdateEventArgs args) =>
        DataInterfacesRequireUpdate?.Invoke(this, args);

    private void NotifyTimeZoneInfoChanged() => TimeZoneInfoChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Recovering is ignored. Disconnected only notifies and leaves the providers registered.
    /// Connected registers the providers again and tells the configuration facade the connection
    /// recovered. Any other state does nothing.
    /// </summary>
    private void OnDataInterfaceConnectionStateChanged(IDataInterface sender,
        EventArgs<ConnectedObjectConnectionState> args)
    {
        switch (args.Data)
        {
            case ConnectedObjectConnectionState.Recovering:
                return;

            case ConnectedObjectConnectionState.Disconnected:
                NotifyConnectionsChanged();
                return;

            case ConnectedObjectConnectionState.Connected:
                SetProviders(sender);
                ConfigurationFacade.HandleConnectionRecovered(sender);
                NotifyConnectionsChanged();
                return;
        }
    }

    private void OnDataInterfaceTimeZoneChanged(object sender, EventArgs eventArgs) => NotifyTimeZoneInfoChanged();

    /// <summary>
    /// The old-to-new identifier change is forwarded to all eight facades. ConnectionsChanged is
    /// raised even when IsIdentifierChanged is false.
    /// </summary>
    private void OnDataInterfaceIdentifierChanged(object sender,
        DataInterfaceIdentifierChangedEventArgs dataInterfaceIdentifierChangedEventArgs)
    {
        if (dataInterfaceIdentifierChangedEventArgs.IsIdentifierChanged)
        {
            ConfigurationFacade.HandleDataInterfaceIdentifierChanged(dataInterfaceIdentifierChangedEventArgs.OldIdentifier,
                dataInterfaceIdentifierChangedEventArgs.NewIdentifier);
            AnalysisParametersFacade.HandleDataInterfaceIdentifierChanged(dataInterfaceIdentifierChangedEventArgs.OldIdentifier,
                dataInterfaceIdentifierChangedEventArgs.NewIdentifier);
            HistoricalDataFacade.HandleDataInterfaceIdentifierChanged(dataInterfaceIdentifierChangedEventArgs.OldIdentifier,
                dataInterfaceIdentifierChangedEventArgs.NewIdentifier);
            LiveDataFacade.HandleDataInterfaceIdentifierChanged(dataInterfaceIdentifierChangedEventArgs.OldIdentifier,
                dataInterfaceIdentifierChangedEventArgs.NewIdentifier);
            HistoricalStatesFacade.HandleDataInterfaceIdentifierChanged(
                dataInterfaceIdentifierChangedEventArgs.OldIdentifier,
                dataInterfaceIdentifierChangedEventArgs.NewIdentifier);
            LiveStatesFacade.HandleDataInterfaceIdentifierChanged(dataInterfaceIdentifierChangedEventArgs.OldIdentifier,
                dataInterfaceIdentifierChangedEventArgs.NewIdentifier);
            HistoricalEventsFacade.HandleDataInterfaceIdentifierChanged(
                dataInterfaceIdentifierChangedEventArgs.OldIdentifier,
                dataInterfaceIdentifierChangedEventArgs.NewIdentifier);
            LiveEventsFacade.HandleDataInterfaceIdentifierChanged(dataInterfaceIdentifierChangedEventArgs.OldIdentifier,
                dataInterfaceIdentifierChangedEventArgs.NewIdentifier);
        }

        NotifyConnectionsChanged();
    }

    /// <summary>
    /// Static, so the worker holds no reference to this instance. It detaches itself before
    /// disposing the worker, which runs once per completed worker.
    /// </summary>
    private static void OnDataInterfacesUpdateWorkerRunWorkerCompleted(object sender,
        CompletionProgressChangedEventArgs runWorkerCompletedEventArgs)
    {
        if (sender is IBackgroundWorker worker)
        {
            worker.RunWorkerCompleted -= OnDataInterfacesUpdateWorkerRunWorkerCompleted;
            worker.Dispose();
        }
    }
}
