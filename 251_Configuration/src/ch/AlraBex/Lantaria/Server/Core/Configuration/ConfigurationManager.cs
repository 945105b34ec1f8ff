/*
 * Manages the server's configuration lifecycle: an editable working copy (status Current), one
 * Active configuration and a bounded cache of older revisions, all read from and written to the
 * storage manager's configuration access. Edits are gated by a cooperative write lock keyed by a
 * client Guid: AcquireWriteLock, then SaveCurrentConfiguration, ActivateCurrentConfiguration or
 * RevertToActiveConfiguration, then ReleaseWriteLock. Activation turns the working copy into
 * Active, demotes the old active to Previous and seeds a new working copy one revision higher.
 * Each cache has its own ReaderWriterLock; the Changed events are raised after the locks are
 * released, while ActiveConfigurationChanging is raised inside them. Gateway configurations are
 * stored per identifier and mostly passed straight through to storage.
 */
namespace ch.AlraBex.Lantaria.Server.Core.Configuration;

public class ConfigurationManager(
    IStorageManager storageManager,
    IGeneralInformationsManager generalInformationsManager) : CoreComponent, IConfigurationManager
{
    public override ComponentIdentifier ComponentId { get { return ComponentIdentifierProvider.ConfigurationManager; } }
    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
    [
        ComponentIdentifierProvider.StorageManager,
    ];

    /// <summary>
    /// Initial capacity of the previous-revision cache and the limit it is trimmed to before each
    /// insert.
    /// </summary>
    private const int DEFAULT_PREVIOUS_CONFIGURATION_MAX_COUNT = 10;
    /// <summary>
    /// Chunk size used when asking storage which reserved ids now exist; 45 reserved ids are
    /// checked in queries of 20, 20 and 5.
    /// </summary>
    private const int MAX_IDS_IN_EXISTS_QUERY = 20;
    private const int HELLO_TIMER_INTERVAL = 5000;

    private static readonly Logger _logger = LoggerProvider.GetLogger();

    private readonly IStorageManager _storageManager = storageManager
        ?? throw new ArgumentNullException(nameof(storageManager));
    private readonly LantariaCurrentConfigurationCache _currentConfiguration = new();
    private readonly LantariaActiveConfigurationCache _activeConfiguration = new();
    private DataEntityCacheGroup _dataEntityCacheGroup;

    /// <summary>
    /// Guards _currentLocker only; the configuration caches use the reader-writer locks below
    /// instead.
    /// </summary>
    private readonly object _sync = new();
    /// <summary>
    /// Guards _activeConfiguration; the thread holding the writer lock may still take reader locks,
    /// so property reads nested inside a writer section do not block.
    /// </summary>
    private readonly ReaderWriterLock _activeConfigurationReaderWriterLock = new();
    /// <summary>
    /// Guards _currentConfiguration, the working copy; the methods that touch more than one cache
    /// take this lock first and the active lock second.
    /// </summary>
    private readonly ReaderWriterLock _currentConfigurationReaderWriterLock = new();
    /// <summary>
    /// Guards _previousConfigurations and _previousConfigurationLastAccess together, since the two
    /// structures must stay in step.
    /// </summary>
    private readonly ReaderWriterLock _previousConfigurationsReaderWriterLock = new();
    /// <summary>
    /// Previous and imported revisions by revision number; together with the access list it forms a
    /// least-recently-used cache.
    /// </summary>
    private readonly Dictionary<int, LantariaConfiguration> _previousConfigurations = new(DEFAULT_PREVIOUS_CONFIGURATION_MAX_COUNT);
    /// <summary>
    /// Cached revisions ordered from least to most recently used; index 0 is the next to be
    /// evicted, and a hit moves the revision to the end, so [3, 5, 7] becomes [3, 7, 5] after
    /// reading revision 5.
    /// </summary>
    private readonly List<int> _previousConfigurationLastAccess = new(DEFAULT_PREVIOUS_CONFIGURATION_MAX_COUNT);
    private readonly int _previousConfigurationMaxCount = DEFAULT_PREVIOUS_CONFIGURATION_MAX_COUNT;
    /// <summary>
    /// Ids handed out to each client but not yet present in storage; entries are dropped once the
    /// saved configuration contains them or the client unlocks them.
    /// </summary>
    private readonly Dictionary<object, List<Guid>> _reservedConfigurationIds = new();
    /// <summary>
    /// Guid of the client holding the edit lock; Guid.Empty means nobody holds it.
    /// </summary>
    private Guid _currentLocker;
    private readonly IGeneralInformationsManager _generalInformationsManager = generalInformationsManager;

    /// <summary>
    /// Raised synchronously on the calling thread; the configuration events carry a null
    /// identifier, the gateway events carry the gateway's identifier.
    /// </summary>
    public event EventHandler<ConfigurationChangedArgs> ActiveConfigurationChanging;
    public event EventHandler<ConfigurationChangedArgs> ActiveConfigurationChanged;
    public event EventHandler<ConfigurationChangedArgs> CurrentConfigurationChanged;
    public event EventHandler<ConfigurationChangedArgs> GatewayActiveConfigurationChanging;
    public event EventHandler<ConfigurationChangedArgs> GatewayActiveConfigurationChanged;
    public event EventHandler<GatewayConfigurationAddedOrRemovedEventArgs> GatewayConfigurationAddingOrRemoving;
    public event EventHandler<GatewayConfigurationAddedOrRemovedEventArgs> GatewayConfigurationAddedOrRemoved;

    /// <summary>
    /// Seen through IConfigurationManager, an active configuration whose validation found blocking
    /// errors is reported as null; the public property below returns it anyway.
    /// </summary>
    LantariaConfiguration IConfigurationManager.ActiveConfiguration
    {
        get
        {
            try
            {
                _activeConfigurationReaderWriterLock.AcquireReaderLock(Timeout.Infinite);

                // The cache is filled lazily on first read by upgrading the reader lock to a
                // writer lock for the load.
                if (!_activeConfiguration.IsLoaded)
                {
                    LockCookie lockCookie = _activeConfigurationReaderWriterLock.UpgradeToWriterLock(Timeout.Infinite);
                    try
                    {
                        LoadActiveConfiguration();
                    }
                    finally
                    {
                        // Downgrading restores the reader lock, which the finally block below then
                        // releases.
                        _activeConfigurationReaderWriterLock.DowngradeFromWriterLock(ref lockCookie);
                    }
                }

                // When storage has no active configuration, IsLoaded stays false and the result is
                // null, so each read queries storage again.
                return _activeConfiguration.IsValid ? _activeConfiguration.Instance : null;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw;
            }
            finally
            {
                _activeConfigurationReaderWriterLock.ReleaseReaderLock();
            }
        }
    }

    /// <summary>
    /// Unlike the interface view, this returns the instance even when IsValid is false, and null
    /// only when no active configuration exists.
    /// </summary>
    public LantariaConfiguration ActiveConfiguration
    {
        get
        {
            try
            {
                _activeConfigurationReaderWriterLock.AcquireReaderLock(Timeout.Infinite);

                if (!_activeConfiguration.IsLoaded)
                {
                    LockCookie lockCookie = _activeConfigurationReaderWriterLock.UpgradeToWriterLock(Timeout.Infinite);
                    try
                    {
                        LoadActiveConfiguration();
                    }
                    finally
                    {
                        _activeConfigurationReaderWriterLock.DowngradeFromWriterLock(ref lockCookie);
                    }
                }

                return _activeConfiguration.Instance;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw;
            }
            finally
            {
                _activeConfigurationReaderWriterLock.ReleaseReaderLock();
            }
        }
    }

    /// <summary>
    /// Reports revision and timestamp without forcing a full load: it uses the cached instance when
    /// loaded, otherwise the stored metadata, otherwise LantariaConfigurationVersionInfo.None.
    /// </summary>
    public LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo
    {
        get
        {
            try
            {
                _activeConfigurationReaderWriterLock.AcquireReaderLock(Timeout.Infinite);

                return _activeConfiguration.IsLoaded
                    ? new LantariaConfigurationVersionInfo(_activeConfiguration.Instance.Revision, _activeConfiguration.Instance.LastModification)
                    : _storageManager.ConfigurationAccess.Reader.TryGetActiveConfigurationInformation(out ConfigurationInformation configurationInformation)
                        ? new LantariaConfigurationVersionInfo(configurationInformation.Revision, configurationInformation.LastModification)
                        : LantariaConfigurationVersionInfo.None;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw;
            }
            finally
            {
                _activeConfigurationReaderWriterLock.ReleaseReaderLock();
            }
        }
    }

    /// <summary>
    /// Loads the working copy on first read; it is never null after loading, because
    /// LoadCurrentConfiguration falls back to the active configuration or to a new default.
    /// </summary>
    public LantariaConfiguration CurrentConfiguration
    {
        get
        {
            try
            {
                _currentConfigurationReaderWriterLock.AcquireReaderLock(Timeout.Infinite);

                if (!_currentConfiguration.IsLoaded)
                {
                    LockCookie lockCookie = _currentConfigurationReaderWriterLock.UpgradeToWriterLock(Timeout.Infinite);
                    try
                    {
                        LoadCurrentConfiguration();
                    }
                    finally
                    {
                        _currentConfigurationReaderWriterLock.DowngradeFromWriterLock(ref lockCookie);
                    }
                }

                return _currentConfiguration.Instance;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw;
            }
            finally
            {
                _currentConfigurationReaderWriterLock.ReleaseReaderLock();
            }
        }
    }

    /// <summary>
    /// Reports the working copy's revision and timestamp from the cache when loaded, otherwise from
    /// stored metadata, otherwise LantariaConfigurationVersionInfo.None.
    /// </summary>
    public LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo
    {
        get
        {
            try
            {
                _currentConfigurationReaderWriterLock.AcquireReaderLock(Timeout.Infinite);

                return _currentConfiguration.IsLoaded
                    ? new LantariaConfigurationVersionInfo(_currentConfiguration.Instance.Revision, _currentConfiguration.Instance.LastModification)
                    : _storageManager.ConfigurationAccess.Reader.TryGetCurrentConfigurationInformation(out var configurationInformation)
                        ? new LantariaConfigurationVersionInfo(configurationInformation.Revision, configurationInformation.LastModification)
                        : LantariaConfigurationVersionInfo.None;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw;
            }
            finally
            {
                _currentConfigurationReaderWriterLock.ReleaseReaderLock();
            }
        }
    }

    /// <summary>
    /// Requires the caller's Guid to match the holder of the edit lock; a working copy with
    /// revision 7 becomes active revision 7, and a new working copy with revision 8 is written.
    /// </summary>
    public void ActivateCurrentConfiguration(Guid operationId, Guid lockIdentifier)
    {
        try
        {
            _currentConfigurationReaderWriterLock.AcquireWriterLock(Timeout.Infinite);

            int newActiveRevision;
            DateTime now;
            try
            {
                // An empty lock identifier is rejected even if no lock is held, since Guid.Empty
                // marks the unlocked state.
                if (Equals(_currentLocker, Guid.Empty) || !Equals(_currentLocker, lockIdentifier))
                {
                    throw new InvalidOperationException("No lock acquired");
                }

                // Two independent checks must both pass: the configuration's own Validate and the
                // definition-based ConfigurationValidator.
                if (CurrentConfiguration.Validate().ContainsBlockingErrorForActivation())
                {
                    _logger.Error("The current configuration has validation errors preventing activation");
                    throw new InvalidOperationException("The current configuration has validation errors preventing activation");
                }

                if (ConfigurationValidator.Instance.Validate(CurrentConfiguration).ContainsBlockingErrorForActivation())
                {
                    _logger.Error("The current configuration has definition based validation errors preventing activation");
                    throw new InvalidOperationException("The current configuration has validation errors preventing activation");
                }

                try
                {
                    // Both writer locks are held from here, so no reader sees the window where the
                    // old active is demoted but the new one is not yet stored.
                    _activeConfigurationReaderWriterLock.AcquireWriterLock(Timeout.Infinite);

                    now = LantariaEnvironment.Instance.Now;

                    // Listeners learn the outgoing revision, or -1 when there is no active
                    // configuration yet.
                    PulseActiveConfigurationChanging(operationId, ActiveConfiguration?.Revision ?? -1, now);

                    LantariaConfiguration activeConfiguration;
                    if ((activeConfiguration = ActiveConfiguration) != null)
                    {
                        activeConfiguration.DeactivationDate = now;
                        activeConfiguration.Status = ConfigurationStatus.Previous;
                        activeConfiguration.LastModification = now;
                        // The outgoing active is stored with status Previous, making it reachable
                        // later through GetConfiguration and the history.
                        _storageManager.ConfigurationAccess.Writer.WriteConfiguration(activeConfiguration);

                        _logger.Information("Deactivating Configuration with revision {activeConfigurationRevision}", activeConfiguration.Revision);

                        // Dropping the cache makes the next ActiveConfiguration read load the
                        // newly stored active configuration from storage.
                        _activeConfiguration.IsLoaded = false;
                        _activeConfiguration.Instance = null;
                    }

                    LantariaConfiguration currentConfiguration;
                    currentConfiguration = CurrentConfiguration;
                    // The working copy instance itself is stored as the new active; the cache then
                    // receives a clone of it, so later edits do not alter the active revision.
                    currentConfiguration.Status = ConfigurationStatus.Active;
                    currentConfiguration.ActivationDate = now;
                    currentConfiguration.LastModification = now;
                    _storageManager.ConfigurationAccess.Writer.WriteConfiguration(currentConfiguration);
                    newActiveRevision = currentConfiguration.Revision;

                    _logger.Information("Activating Configuration with revision {currentConfigurationRevision}", CurrentConfiguration.Revision);

                    // Creates and stores the next working copy, a duplicate of the new active one
                    // revision higher, with status Current and cleared dates.
                    SetCurrentConfiguration(currentConfiguration, currentConfiguration.Revision + 1);
                }
                finally
                {
                    _activeConfigurationReaderWriterLock.ReleaseWriterLock();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Activating current configuration failed");
                throw;
            }
            finally
            {
                _currentConfigurationReaderWriterLock.ReleaseWriterLock();
            }

            // Raised after both locks are released, so handlers can read the configuration without
            // blocking on this call.
            PulseActiveConfigurationChanged(operationId, newActiveRevision, now);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }

    /// <summary>
    /// The caller's instance replaces the working copy under its existing id and revision; the
    /// revision number does not advance on save, only on activation.
    /// </summary>
    public void SaveCurrentConfiguration(Guid operationId, LantariaConfiguration currentConfiguration, Guid lockIdentifier)
    {
        if (currentConfiguration == null)
        {
            throw new ArgumentNullException(nameof(currentConfiguration));
        }

        try
        {
            int savedRevision;
            DateTime lastModificationTimeStamp;

            try
            {
                _currentConfigurationReaderWriterLock.AcquireWriterLock(Timeout.Infinite);

                if (Equals(_currentLocker, Guid.Empty) || !Equals(_currentLocker, lockIdentifier))
                {
                    throw new InvalidOperationException("No lock acquired");
                }

                currentConfiguration.Status = ConfigurationStatus.Current;

                // A revision of -1 or lower means no stored working copy exists yet, so the saved
                // one starts at revision 0 with cleared dates.
                if (CurrentConfiguration.Revision >= 0)
                {
                    currentConfiguration.SetId(CurrentConfiguration.Id);
                    currentConfiguration.SetRevision(CurrentConfiguration.Revision);
                    currentConfiguration.ActivationDate = CurrentConfiguration.ActivationDate;
                    currentConfiguration.DeactivationDate = CurrentConfiguration.DeactivationDate;
                }
                else
                {
                    currentConfiguration.SetRevision(0);
                    currentConfiguration.ActivationDate = default;
                    currentConfiguration.DeactivationDate = default;
                }

                var now = LantariaEnvironment.Instance.Now;
                currentConfiguration.LastModification = now;

                savedRevision = currentConfiguration.Revision;

                _storageManager.ConfigurationAccess.Writer.WriteConfiguration(currentConfiguration);

                lastModificationTimeStamp = now;
                
                _logger.Information("Saving Configuration with revision {newCurrentConfigurationRevision}", currentConfiguration.Revision);

                // The cache is dropped instead of keeping the caller's instance, so the next read
                // returns what storage holds.
                _currentConfiguration.IsLoaded = false;
                _currentConfiguration.Instance = null;
                // Ids now present in the saved configuration no longer need reserving; the
                // dictionary is guarded by locking on itself.
                lock (_reservedConfigurationIds)
                {
                    RemoveSavedIdsFromReservedConfigurationIds();
                }
            }
            finally
            {
                _currentConfigurationReaderWriterLock.ReleaseWriterLock();
            }

            // The event carries the saved revision and the timestamp written with it, and is
            // raised after the writer lock is released.
            PulseCurrentConfigurationChanged(operationId, savedRevision, lastModificationTimeStamp);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }

    /// <summary>
    /// Searches the previous-revision cache first, then the loaded active and working copies, then
    /// storage; a stored revision is placed into the cache matching its status, and null is
    /// returned when storage has no such revision.
    /// </summary>
    public LantariaConfiguration GetConfiguration(int revision)
    {
        try
        {
            _currentConfigurationReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
            _activeConfigurationReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
            _previousConfigurationsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);

            try
            {
                if (_previousConfigurations.ContainsKey(revision))
                {
                    LockCookie lockCookie = _previousConfigurationsReaderWriterLock.UpgradeToWriterLock(Timeout.Infinite);
                    try
                    {
                        // Moves the revision to the end of the access list so it becomes the most
                        // recently used.
                        _previousConfigurationLastAccess.RemoveAt(_previousConfigurationLastAccess.LastIndexOf(revision));
                        _previousConfigurationLastAccess.Add(revision);

                        return _previousConfigurations[revision];
                    }
                    finally
                    {
                        _previousConfigurationsReaderWriterLock.DowngradeFromWriterLock(ref lockCookie);
                    }
                }
                else
                {
                    if (_activeConfiguration.IsLoaded
                        && ActiveConfiguration != null
                        && ActiveConfiguration.Revision == revision)
                    {
                        return ActiveConfiguration;
                    }

                    if (_currentConfiguration.IsLoaded
                        && CurrentConfiguration.Revision == revision)
                    {
                        return CurrentConfiguration;
                    }

                    var configuration = _storageManager.ConfigurationAccess.Reader.GetConfiguration(revision);
                    if (configuration == null)
                    {
                        return null;
                    }

                    // The status read from storage decides which cache keeps the result; an
                    // unknown status throws NotSupportedException.
                    switch (configuration.Status)
                    {
                        case ConfigurationStatus.Current:
                            _currentConfiguration.Instance = configuration;
                            // Activation and deactivation dates are cleared for a working copy, as
                            // in SetCurrentConfiguration.
                            _currentConfiguration.Instance.ActivationDate = default;
                            _currentConfiguration.Instance.DeactivationDate = default;
                            _currentConfiguration.IsLoaded = true;
                            return _currentConfiguration.Instance;

                        case ConfigurationStatus.Active:
                            _activeConfiguration.Instance = configuration;
                            // Validity is computed with the same two checks as
                            // LoadActiveConfiguration.
                            _activeConfiguration.IsValid = !configuration.Validate().ContainsBlockingErrorForActivation()
                                && !ConfigurationValidator.Instance.Validate(configuration).ContainsBlockingErrorForActivation();
                            _activeConfiguration.IsLoaded = true;
                            return _activeConfiguration.Instance;

                        case ConfigurationStatus.Previous:
                        case ConfigurationStatus.Imported:
                            LockCookie lockCookie = _previousConfigurationsReaderWriterLock.UpgradeToWriterLock(Timeout.Infinite);
                            try
                            {
                                // UpgradeToWriterLock can let other writers in before it returns,
                                // so the revision may already have been cached meanwhile.
                                if (_previousConfigurations.TryGetValue(revision, out var cachedConfiguration))
                                {
                                    return cachedConfiguration;
                                }

                                // Evicts the least recently used revisions until there is room;
                                // with the limit of 10, adding an 11th distinct revision removes
                                // the one at index 0.
                                while (_previousConfigurations.Count >= _previousConfigurationMaxCount)
                                {
                                    int firstRevision = _previousConfigurationLastAccess[0];
                                    _previousConfigurations.Remove(firstRevision);
                                    _previousConfigurationLastAccess.RemoveAt(0);
                                }

                                _previousConfigurations.Add(revision, configuration);
                                _previousConfigurationLastAccess.Add(revision);
                            }
                            finally
                            {
                                _previousConfigurationsReaderWriterLock.DowngradeFromWriterLock(ref lockCookie);
                            }

                            return configuration;

                        default:
                            throw new NotSupportedException();
                    }
                }
            }
            finally
            {
                _currentConfigurationReaderWriterLock.ReleaseReaderLock();
                _activeConfigurationReaderWriterLock.ReleaseReaderLock();
                _previousConfigurationsReaderWriterLock.ReleaseReaderLock();
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }

    /// <summary>
    /// Generates count fresh Guids that do not exist in storage and reserves them for client. Guids
    /// found to exist are regenerated until count unused ones are collected. A count of zero or
    /// less returns an empty array and still registers the client. _reservedConfigurationIds is
    /// guarded by locking on itself.
    /// </summary>
    public Guid[] GetAndLockUnusedConfigurationIds(int count, object client)
    {
        try
        {
            List<Guid> unused = [];

            while (unused.Count < count)
            {
                int nrMissingIds = count - unused.Count;

                Guid[] guids = new Guid[nrMissingIds];

                for (int i = 0; i < nrMissingIds; i++)
                {
                    guids[i] = Guid.NewGuid();
                }

                // The returned flags line up with guids by index; the loop repeats only for the
                // ids that turned out to exist, so it usually runs once.
                bool[] exist = _storageManager.ConfigurationAccess.ExistIds(guids);

                for (int i = 0; i < guids.Length; i++)
                {
                    if (!exist[i])
                    {
                        unused.Add(guids[i]);
                    }
                }
            }

            lock (_reservedConfigurationIds)
            {
                // A client asking again gets its new ids appended to its earlier reservation.
                if (_reservedConfigurationIds.ContainsKey(client))
                {
                    _reservedConfigurationIds[client].AddRange(unused);
                }
                else
                {
                    _reservedConfigurationIds.Add(client, unused);
                }
            }

            return unused.ToArray();
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }
    
    /// <summary>
    /// Drops every id reserved for the client; an unknown client is ignored.
    /// </summary>
    public void UnlockUnusedConfigurationIds(object client)
    {
        try
        {
            lock (_reservedConfigurationIds)
            {
                if (_reservedConfigurationIds.ContainsKey(client))
                {
                    _reservedConfigurationIds[client].Clear();
                    _reservedConfigurationIds.Remove(client);
                }
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }

    /// <summary>
    /// Compares under _sync, so the answer reflects the latest acquire or release; passing
    /// Guid.Empty returns true while no one holds the lock.
    /// </summary>
    public bool IsLockAcquired(Guid clientIdentifier)
    {
        lock (_sync)
        {
            return _currentLocker == clientIdentifier;
        }
    }

    /// <summary>
    /// Re-entrant for the holder: the same Guid gets true again, and any other Guid gets false
    /// without waiting.
    /// </summary>
    public bool AcquireWriteLock(Guid clientIdentifier)
    {
        lock (_sync)
        {
            if (_currentLocker == Guid.Empty)
            {
                _currentLocker = clientIdentifier;
                _logger.Information("Write lock acquired by client with Guid {currentLocker}", clientIdentifier);
                return true;
            }

            if (_currentLocker.Equals(clientIdentifier))
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Only the holding client can release; any other Guid leaves the lock unchanged and returns
    /// false.
    /// </summary>
    public bool ReleaseWriteLock(Guid clientIdentifier)
    {
        lock (_sync)
        {
            _logger.Information("Write lock released by client with Guid {currentLocker}", clientIdentifier);
            if (_currentLocker.Equals(clientIdentifier))
            {
                _currentLocker = Guid.Empty;
                return true;
            }

            return false;
        }
    }

    public ConfigurationInformation[] GetConfigurationsHistory()
    {
        try
        {
            // The working copy lock is taken exclusively, so loading it below needs no upgrade
            // while the other locks are held.
            _currentConfigurationReaderWriterLock.AcquireWriterLock(Timeout.Infinite);
            _activeConfigurationReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
            _previousConfigurationsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);

            try
            {
                // Revisions are taken from storage; the working copy and the active configuration
                // are reported from memory and removed from this list so none appears twice.
                var allRevisions = _storageManager.ConfigurationAccess.Reader.GetRevisions().ToList();

                List<ConfigurationInformation> result = new(allRevisions.Count);

                if (CurrentConfiguration != null)
                {
                    var currentConfigurationInformation = new ConfigurationInformation(
                        CurrentConfiguration.Id,
                        CurrentConfiguration.Revision,
                        CurrentConfiguration.ActivationDate,
                        CurrentConfiguration.DeactivationDate,
                        CurrentConfiguration.LastModification,
                        CurrentConfiguration.Status);
                    result.Add(currentConfigurationInformation);
                    allRevisions.Remove(currentConfigurationInformation.Revision);
                }

                if (ActiveConfiguration != null)
                {
                    var activeConfigurationInformation = new ConfigurationInformation(
                        ActiveConfiguration.Id,
                        ActiveConfiguration.Revision,
                        ActiveConfiguration.ActivationDate,
                        ActiveConfiguration.DeactivationDate,
                        ActiveConfiguration.LastModification,
                        ActiveConfiguration.Status);
                    result.Add(activeConfigurationInformation);
                    allRevisions.Remove(activeConfigurationInformation.Revision);
                }

                // Every other revision is read through the previous-revision cache, so a long
                // history evicts older entries and leaves the last 10 loaded revisions cached.
                foreach (var revision in allRevisions)
                {
                    if (!_previousConfigurations.TryGetValue(revision, out var configuration))
                    {
                        LockCookie lockCookie = _previousConfigurationsReaderWriterLock.UpgradeToWriterLock(Timeout.Infinite);
                        try
                        {
                            configuration = _storageManager.ConfigurationAccess.Reader.GetConfiguration(revision);

                            while (_previousConfigurations.Count >= _previousConfigurationMaxCount)
                            {
                                int firstRevision = _previousConfigurationLastAccess[0];
                                _previousConfigurations.Remove(firstRevision);
                                _previousConfigurationLastAccess.RemoveAt(0);
                            }

                            _previousConfigurations.Add(revision, configuration);
                            _previousConfigurationLastAccess.Add(revision);
                        }
                        finally
                        {
                            _previousConfigurationsReaderWriterLock.DowngradeFromWriterLock(ref lockCookie);
                        }
                    }

                    ConfigurationInformation configurationInformation = new(
                        configuration.Id,
                        configuration.Revision,
                        configuration.ActivationDate,
                        configuration.DeactivationDate,
                        configuration.LastModification,
                        configuration.Status);
                    result.Add(configurationInformation);
                }

                // Sorted newest first; with stored revisions 5 to 8, working copy 8 and active 7,
                // the result is ordered 8, 7, 6, 5.
                result.Sort((x, y) => y.Revision.CompareTo(x.Revision));

                return result.ToArray();
            }
            finally
            {
                _currentConfigurationReaderWriterLock.ReleaseWriterLock();
                _activeConfigurationReaderWriterLock.ReleaseReaderLock();
                _previousConfigurationsReaderWriterLock.ReleaseReaderLock();
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }

    /// <summary>
    /// Discards the working copy's edits by replacing it with a clone of the active configuration
    /// one revision higher; active revision 7 gives a new working copy with revision 8.
    /// </summary>
    public void RevertToActiveConfiguration(Guid operationId, Guid lockIdentifier)
    {
        try
        {
            int newCurrentRevision;
            DateTime lastModificationTimeStamp;
            try
            {
                _currentConfigurationReaderWriterLock.AcquireWriterLock(Timeout.Infinite);

                if (Equals(_currentLocker, Guid.Empty) || !Equals(_currentLocker, lockIdentifier))
                {
                    throw new InvalidOperationException("No lock acquired");
                }

                // Without an active configuration there is nothing to revert to; this also throws
                // when the active configuration was loaded but found invalid, since only the
                // interface view hides it.
                if (ActiveConfiguration == null)
                {
                    throw new InvalidOperationException("No active configuration");
                }

                var duplicate = Duplicate(ActiveConfiguration);
                duplicate.Status = ConfigurationStatus.Current;
                duplicate.SetRevision(ActiveConfiguration.Revision + 1);
                duplicate.ActivationDate = default;
                duplicate.DeactivationDate = default;
                newCurrentRevision = duplicate.Revision;

                _currentConfiguration.IsLoaded = true;
                _currentConfiguration.Instance = duplicate;
                _storageManager.ConfigurationAccess.Writer.WriteConfiguration(duplicate);
                // LastModification is not reassigned here, so the reported timestamp is whatever
                // the duplicate carries over from the active configuration.
                lastModificationTimeStamp = duplicate.LastModification;

                _logger.Information("Reverting (back) to active configuration for current configuration with revision {newCurrentConfigurationRevision}", duplicate.Revision);
            }
            finally
            {
                _currentConfigurationReaderWriterLock.ReleaseWriterLock();
            }

            PulseCurrentConfigurationChanged(operationId, newCurrentRevision, lastModificationTimeStamp);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }

    /// <summary>
    /// Stores the incoming gateway revisions that storage does not yet hold and returns true only
    /// when something new became the latest revision or a new gateway appeared.
    /// </summary>
    public bool ImportGatewayConfigurations(LantariaConfigurationIdentifier configurationIdentifier, IEnumerable<LantariaConfiguration> configurations)
    {
        var existingConfigurationsRevisions = _storageManager.ConfigurationAccess.Reader.GetGatewayConfigurationRevisions(configurationIdentifier);

        // A lazy LINQ query: it is re-evaluated on each use below, against the revisions fetched
        // before any writes.
        var notExistingConfigurations = configurations
            .Where(c => !existingConfigurationsRevisions.Contains(c.Revision))
            .OrderBy(c => c.Revision);

        if (!notExistingConfigurations.Any())
        {
            return false;
        }

        // With stored revisions [1, 2] and incoming [2, 3, 4], revisions 3 and 4 are written and
        // the events carry revision 4; incoming [0] alone is written silently and returns false.
        if (existingConfigurationsRevisions.Any())
        {
            var latestNewConfiguration = notExistingConfigurations.Last();
            if (latestNewConfiguration.Revision > existingConfigurationsRevisions.Max())
            {
                // A fresh operation id is generated, since no caller operation is associated with
                // an import.
                var args = new ConfigurationChangedArgs(Guid.NewGuid(),
                    new LantariaConfigurationVersionInfo(latestNewConfiguration.Revision, latestNewConfiguration.LastModification),
                    configurationIdentifier);

                GatewayActiveConfigurationChanging?.Invoke(this, args);

                notExistingConfigurations.ForEach(c =>
                {
                    _storageManager.ConfigurationAccess.Writer.WriteGatewayConfiguration(configurationIdentifier, c);
                });

                GatewayActiveConfigurationChanged?.Invoke(this, args);
            }
            else
            {
                notExistingConfigurations.ForEach(c =>
                {
                    _storageManager.ConfigurationAccess.Writer.WriteGatewayConfiguration(configurationIdentifier, c);
                });

                return false;
            }
        }
        else
        {
            // A gateway with no stored revisions is announced as added, with an empty removed
            // list, around its first write.
            var args = new GatewayConfigurationAddedOrRemovedEventArgs([configurationIdentifier], []);
            GatewayConfigurationAddingOrRemoving?.Invoke(this, args);

            notExistingConfigurations.ForEach(c =>
            {
                _storageManager.ConfigurationAccess.Writer.WriteGatewayConfiguration(configurationIdentifier, c);
            });


            GatewayConfigurationAddedOrRemoved?.Invoke(this, args);
        }

        return true;
    }

    public bool TryGetActiveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration)
    {
        return _storageManager.ConfigurationAccess.Reader.TryGetLastGatewayConfiguration(configurationIdentifier, out configuration);
    }

    public bool TryGetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out LantariaConfiguration configuration)
    {
        return _storageManager.ConfigurationAccess.Reader.TryGetGatewayConfiguration(configurationIdentifier, revision, out configuration);
    }

    public IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations()
    {
        return _storageManager.ConfigurationAccess.Reader.GetGatewayActiveConfigurations();
    }

    public IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers)
    {
        return _storageManager.ConfigurationAccess.Reader.GetGatewayActiveConfigurations(configurationIdentifiers);
    }

    public bool TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision)
    {
        return _storageManager.ConfigurationAccess.Writer.TryRemoveGatewayConfiguration(configurationIdentifier, revision);
    }

    /// <summary>
    /// Looks the entity up through the cache group built in OnInitialize, so it can only be used
    /// after initialization; the third out value is discarded.
    /// </summary>
    public bool TryGetDataEntityFromActiveConfigurationOrGatewayActiveConfigurations(Guid dataEntityId, out IDataEntity dataEntity)
    {
        return _dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(dataEntityId, out dataEntity, out _);
    }

    protected override void OnInitialize()
    {
        // The delegates are evaluated when the cache group calls them, not here; the configuration
        // identifier lookup throws InvalidOperationException if it finds none.
        _dataEntityCacheGroup = new DataEntityCacheGroup(
            () => _generalInformationsManager.TryGetConfigurationIdentifier(out LantariaConfigurationIdentifier configurationIdentifier)
                ? configurationIdentifier
                : throw new InvalidOperationException("configuration identifier not found"),
            new DataEntityCache(() => ActiveConfiguration, GetConfiguration),
            GetGateways,
            GetNewGatewayDataEntityCache);
    }

    protected override void OnUninitialize()
    {
    }

    protected override bool OnStart()
    {
        return true;
    }

    protected override void OnStop()
    {
    }

    /// <summary>
    /// Wraps the Try-style gateway reads so a missing configuration is reported to the cache as
    /// null.
    /// </summary>
    private DataEntityCache GetNewGatewayDataEntityCache(LantariaConfigurationIdentifier configurationIdentifier)
    {
        return new DataEntityCache(
            () => TryGetActiveGatewayConfiguration(configurationIdentifier, out LantariaConfiguration configuration)
                ? configuration
                : null,
            (int revision) => TryGetGatewayConfiguration(configurationIdentifier, revision, out LantariaConfiguration configuration)
                ? configuration
                : null);
    }

    private IEnumerable<LantariaConfigurationIdentifier> GetGateways()
    {
        return _storageManager.ConfigurationAccess.Reader.GetGateways();
    }

    /// <summary>
    /// Pairs the cached instance with a loaded flag, so a null instance can be told apart from one
    /// not yet read.
    /// </summary>
    private abstract class LantariaConfigurationCache
    {
        public bool IsLoaded;
        public LantariaConfiguration Instance;
    }

    private class LantariaCurrentConfigurationCache : LantariaConfigurationCache;

    /// <summary>
    /// IsValid is only meaningful while IsLoaded is true; it is false when either validation check
    /// found a blocking error.
    /// </summary>
    private class LantariaActiveConfigurationCache : LantariaConfigurationCache
    {
        public bool IsValid;
    }

    /// <summary>
    /// Callers hold the working copy lock as writer; if storage has no working copy, it is seeded
    /// from the active configuration one revision higher and stored, or else a new default is
    /// created in memory only.
    /// </summary>
    private void LoadCurrentConfiguration()
    {
        _currentConfiguration.Instance = _storageManager.ConfigurationAccess.Reader.GetCurrentConfiguration();

        if (ActiveConfiguration is not null
            && _currentConfiguration.Instance is null)
        {
            SetCurrentConfiguration(ActiveConfiguration, ActiveConfiguration.Revision + 1);
        }
        else if (_currentConfiguration.Instance is null)
        {
            _currentConfiguration.Instance = LantariaConfigurationHelper.GetNewDefaultConfiguration();
            _currentConfiguration.Instance.Status = ConfigurationStatus.Current;
        }

        _currentConfiguration.IsLoaded = true;
    }

    /// <summary>
    /// Callers hold the working copy lock as writer; the clone is stored immediately, so storage
    /// and cache agree on the new revision.
    /// </summary>
    private void SetCurrentConfiguration(LantariaConfiguration configuration, int revision)
    {
        _currentConfiguration.Instance = Duplicate(configuration);
        _currentConfiguration.Instance.Status = ConfigurationStatus.Current;
        _currentConfiguration.Instance.SetRevision(revision);
        _currentConfiguration.Instance.ActivationDate = default;
        _currentConfiguration.Instance.DeactivationDate = default;

        _storageManager.ConfigurationAccess.Writer.WriteConfiguration(_currentConfiguration.Instance);
    }

    /// <summary>
    /// Every copy made by this class goes through CloneUsingDefinitions.
    /// </summary>
    private static LantariaConfiguration Duplicate(LantariaConfiguration configuration)
    {
        return configuration.CloneUsingDefinitions();
    }
    
    /// <summary>
    /// Callers hold the active lock as writer; the status is forced to Active whether or not
    /// validation passed.
    /// </summary>
    private void LoadActiveConfiguration()
    {
        _activeConfiguration.Instance = _storageManager.ConfigurationAccess.Reader.GetActiveConfiguration();

        if (_activeConfiguration.Instance != null)
        {
            if (_activeConfiguration.Instance.Validate().ContainsBlockingErrorForActivation())
            {
                _logger.Warning("Loaded active configuration has blocking validation errors");
                _activeConfiguration.IsValid = false;
            }
            else if (ConfigurationValidator.Instance.Validate(_activeConfiguration.Instance).ContainsBlockingErrorForActivation())
            {
                _logger.Warning("Loaded active configuration has blocking definition based configuration validation errors");
                _activeConfiguration.IsValid = false;
            }
            else
            {
                _activeConfiguration.IsValid = true;
            }

            _activeConfiguration.Instance.Status = ConfigurationStatus.Active;
        }
        else
        {
            _logger.Warning("No active configuration was loaded");
        }

        // Left false when nothing was found, so the next read tries storage again.
        _activeConfiguration.IsLoaded = _activeConfiguration.Instance != null;
    }

    /// <summary>
    /// Callers lock _reservedConfigurationIds; for each client it removes ids that storage now
    /// reports as existing, then drops clients with nothing left reserved.
    /// </summary>
    private void RemoveSavedIdsFromReservedConfigurationIds()
    {
        var clientsToRemove = new List<object>();

        foreach (var keyValuePair in _reservedConfigurationIds)
        {
            // A snapshot, because ids are removed from the live list below while their positions
            // are still needed.
            var configurationIds = keyValuePair.Value.ToArray();

            bool[] exist = new bool[configurationIds.Length];

            int offset = 0;
            int queryLength = Math.Min(configurationIds.Length, MAX_IDS_IN_EXISTS_QUERY);

            while (offset < configurationIds.Length)
            {
                int chunkLength = Math.Min(queryLength, configurationIds.Length - offset);
                Guid[] subId = new Guid[chunkLength];

                for (int i = 0; i < chunkLength; i++)
                {
                    subId[i] = configurationIds[offset + i];
                }

                var result = _storageManager.ConfigurationAccess.ExistIds(subId);
                for (int i = 0; i < chunkLength; i++)
                {
                    exist[offset + i] = result[i];
                }

                offset += chunkLength;
            }

            // Walks backwards and removes by value, so entries still to be checked in the snapshot
            // are not affected.
            for (int i = configurationIds.Length - 1; i >= 0; i--)
            {
                if (exist[i])
                {
                    keyValuePair.Value.Remove(configurationIds[i]);
                }
            }

            if (keyValuePair.Value.Count == 0)
            {
                clientsToRemove.Add(keyValuePair.Key);
            }
        }

        // Removal is deferred, since the dictionary cannot change while the loop above enumerates
        // it.
        foreach (var client in clientsToRemove)
        {
            _reservedConfigurationIds.Remove(client);
        }
    }

    /// <summary>
    /// Passes a null identifier, which marks the event as concerning the main configuration rather
    /// than a gateway.
    /// </summary>
    private void PulseActiveConfigurationChanging(Guid operationId, int revision, DateTime lastModificationTimeStamp)
    {
        ActiveConfigurationChanging?.Invoke(this, new ConfigurationChangedArgs(operationId, new LantariaConfigurationVersionInfo(revision, lastModificationTimeStamp), null));
    }

    private void PulseActiveConfigurationChanged(Guid operationId, int revision, DateTime lastModificationTimeStamp)
    {
        ActiveConfigurationChanged?.Invoke(this, new ConfigurationChangedArgs(operationId, new LantariaConfigurationVersionInfo(revision, lastModificationTimeStamp), null));
    }

    private void PulseCurrentConfigurationChanged(Guid operationId, int revision, DateTime lastModificationTimeStamp)
    {
        CurrentConfigurationChanged?.Invoke(this, new ConfigurationChangedArgs(operationId, new LantariaConfigurationVersionInfo(revision, lastModificationTimeStamp), null));
    }
}
