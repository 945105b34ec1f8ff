/*
 * Opens the HDF data repository, runs any required repository update synchronously, and exposes
 * typed access objects for data, events, states, configuration, analysis parameters, access rights
 * and general information. Initialize must run first. It creates the repository and blocks on an
 * AutoResetEvent until the update worker's completion handler signals it. It then builds the
 * access objects that need only the repository, the directory space watcher and two performance
 * counters for the repository's drive. OnInitialize later reads the server configuration from the
 * repository to create the size-limited data, events and states accessors. OnStart and OnStop
 * attach and detach the space watcher, whose events replace a shared disk space snapshot and are
 * re-raised to this manager's subscribers, and OnDispose releases the repository, counters and
 * watcher.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using IDataAccess = ch.AlraBex.Lantaria.Server.Common.IDataAccess;
using IEventsAccess = ch.AlraBex.Lantaria.Server.Common.IEventsAccess;
using IStatesAccess = ch.AlraBex.Lantaria.Server.Common.IStatesAccess;
using IConfigurationAccess = ch.AlraBex.Lantaria.Server.Common.IConfigurationAccess;
using IAnalysisParametersAccess = ch.AlraBex.Lantaria.Server.Common.IAnalysisParametersAccess;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    /// <summary>
    /// Provides an API to access data from and to the data repository.
    /// </summary>
    public class StorageManager : CoreComponent, IStorageManager
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageManager"/> class.
        /// </summary>
        /// <param name="performanceMonitoringService">The service used to register performance counters.</param>
        public StorageManager(IPerformanceMonitoringService performanceMonitoringService)
        {
            // The monitoring service is required because Initialize registers both disk counters
            // with it and OnDispose unregisters them.
            _performanceMonitoringService = performanceMonitoringService ?? throw new ArgumentNullException(nameof(performanceMonitoringService));
            // Starts with both flags false and empty descriptions so GetDiskSpaceInformation has a
            // value before the watcher raises any event; the watcher handlers later replace this
            // snapshot as a whole.
            _currentDiskSpaceInformation = new DiskSpaceInformation(false, false, string.Empty, string.Empty);
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs after the low disk space warning is no more valid.
        /// </summary>
        public event EventHandler<LowDiskSpaceEventArgs> LowDiskSpaceWarningDown;

        /// <summary>
        /// Occurs after the low disk space warning is raised.
        /// </summary>
        public event EventHandler<LowDiskSpaceEventArgs> LowDiskSpaceWarningUp;

        /// <summary>
        /// Occurs after the low remaining disk space critical is no more valid.
        /// </summary>
        public event EventHandler<LowDiskSpaceEventArgs> LowDiskSpaceCriticalDown;

        /// <summary>
        /// Occurs after the low disk space critical is raised.
        /// </summary>
        public event EventHandler<LowDiskSpaceEventArgs> LowDiskSpaceCriticalUp;

        #endregion

        #region Properties

        #region Overrides of CoreComponent

        /// <summary>
        /// Gets the id of this core component.
        /// </summary>
        /// <value>The id.</value>
        public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.StorageManager;

        /// <summary>
        /// Gets the list of dependencies of this core component.
        /// </summary>
        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = Enumerable.Empty<ComponentIdentifier>();

        #endregion

        #region Implementation of IStorageManager

        /// <summary>
        /// Gets the data repository that handles the files and store/retrieve data.
        /// </summary>
        /// <value>The data repository.</value>
        public IDataRepository DataRepository => _dataRepository;

        /// <summary>
        /// Gets a data access (DMD) that allows both synchronous and asynchronous access to store/retrieve storage software likeoperations.
        /// </summary>
        /// <value>The data access.</value>
        public IDataAccess DataAccess => _dataAccess;

        /// <summary>
        /// Gets the data access for events.
        /// </summary>
        /// <value>The data access for events.</value>
        public IEventsAccess EventsAccess { get; private set; }

        /// <summary>
        /// Gets the data access for states
        /// </summary>
        /// <value>
        /// The states access.
        /// </value>
        public IStatesAccess StatesAccess { get; private set; }

        /// <summary>
        /// Gets a data access (CFG) that allows both synchronous and asynchronous access to store/retrieve storage software like operations.
        /// </summary>
        /// <value>The data access.</value>
        public IConfigurationAccess ConfigurationAccess { get; private set; }

        /// <summary>
        /// Gets the data access for the storage of the analysis parameters.
        /// </summary>
        public IAnalysisParametersAccess AnalysisParametersAccess { get; private set; }

        /// <summary>
        /// Gets the data access (DAC) for the storage of the access rights.
        /// </summary>
        public IAccessRightsAccess AccessRightsAccess { get; private set; }

        /// <summary>
        /// Gets the <see cref="IGeneralInformationAccess"/> to access general informations.
        /// </summary>
        public IGeneralInformationAccess GeneralInformationAccess { get; private set; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="dataRepositoryStartFilePath">The start file path of the data repository.</param>
        public void Initialize(string dataRepositoryStartFilePath)
        {
            DataRepositoryStartFilePath = dataRepositoryStartFilePath;
            // _dataRepository must be set before OnInitialize, the flush properties and the
            // counter setup can use it, since all of them read this field.
            _dataRepository = HdfDataRepository.GetRepository(dataRepositoryStartFilePath, false);
            // Reset so that any non-empty first sub-task reported by the update worker is logged
            // at information level by OnUpdaterProgressChanged.
            _lastUpdaterSubTask = string.Empty;
            // The updater descriptors are discarded; only whether an update is needed and the
            // version flag are used. The version flag is checked only when no update is required,
            // so a pending update takes priority over an incorrect version.
            if (_dataRepository.IsUpdateRequired(out IEnumerable<IDataRepositoryUpdaterDescriptor> _, out bool incorrectVersion))
            {
                var dataRepositoryUpdateBackgroundWorker = _dataRepository.GetBackgroundWorkerUpdater();
                // Without a worker the update cannot run, so initialization stops here instead of
                // continuing with a repository that still reports an update as required.
                if (dataRepositoryUpdateBackgroundWorker == null)
                {
                    throw new NotSupportedException("Synchronized data repository is not supported because it is not possible to create database update background worker");
                }

                // The three handlers are attached before RunAsync so no progress or completion
                // notification from the worker is missed.
                dataRepositoryUpdateBackgroundWorker.DataRepositoryUpdated += OnUpdaterDataRepositoryUpdated;
                dataRepositoryUpdateBackgroundWorker.ProgressChanged += OnUpdaterProgressChanged;
                dataRepositoryUpdateBackgroundWorker.RunWorkerCompleted += OnUpdaterRunWorkerCompleted;
                _logger.Information($"Starting update of data repository {_dataRepository.Identifier.DataRepositoryName}");
                dataRepositoryUpdateBackgroundWorker.RunAsync();
                // Blocks the calling thread until OnUpdaterRunWorkerCompleted calls Set, which
                // makes the asynchronous update synchronous for the caller. Success or failure of
                // the update is only logged by the handlers, and this method continues either way.
                _autoResetEvent.WaitOne();
                // Disposed only after the completion handler has signalled the event.
                dataRepositoryUpdateBackgroundWorker.Dispose();
            }
            else if (incorrectVersion)
            {
                throw new InvalidVersionException("DataRepository version not supported");
            }

            // These four access objects need only the repository; the data, events and states
            // accessors wait for OnInitialize because they take size limits from the stored server
            // configuration.
            GeneralInformationAccess = new GeneralInformationAccess(_dataRepository);
            AnalysisParametersAccess = new HdfAnalysisParametersAccess(_dataRepository);
            ConfigurationAccess = new ConfigurationAccess(_dataRepository);
            AccessRightsAccess = new HdfAccessRightsAccess(_dataRepository);
            // Watches only the repository's working folder against the 10 percent warning and 5
            // percent critical free-space limits; it is created here but started only in OnStart.
            _directoriesSpaceWatcher = new DirectoriesSpaceWatcher(new[] { _dataRepository.Identifier.WorkingFolder },
                _diskSpaceWarningLimit, _diskSpaceCriticalLimit);
            // Both counter setups catch and log their own exceptions, so a missing or unreadable
            // counter does not stop initialization.
            CreateAndRegisterHardDriveIdleTimePerformanceCounterValueGetter();
            CreateAndRegisterDiskPercentFullPerformanceCounterValueGetter();
        }

        /// <summary>
        /// Gets the current disk space informations.
        /// </summary>
        /// <returns>
        /// Informations about free disk space.
        /// </returns>
        public DiskSpaceInformation GetDiskSpaceInformation()
        {
            // Returns the latest snapshot written by the watcher handlers, or the initial value
            // from the constructor if no watcher event has fired yet.
            return _currentDiskSpaceInformation;
        }

        #endregion

        /// <summary>
        /// Gets the data repository start file path.
        /// </summary>
        /// <value>The data repository start file path.</value>
        public string DataRepositoryStartFilePath { get; private set; }

        /// <summary>
        /// Gets or sets the time to wait between file flush.
        /// </summary>
        /// <value>The time to wait between file flush.</value>
        public int TimeToWaitBetweenFileFlush
        {
            get
            {
                // Before Initialize there is no repository, so the getter reports 20 and the
                // setter below discards the value; set this only after Initialize for it to take
                // effect.
                return _dataRepository?.TimeToWaitBetweenFileFlush ?? 20;
            }
            set
            {
                if (_dataRepository != null)
                {
                    _dataRepository.TimeToWaitBetweenFileFlush = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the time to wait between file flush cycles.
        /// </summary>
        /// <value>The time to wait between file flush cycles.</value>
        public int TimeToWaitBetweenFileFlushCycle
        {
            get
            {
                // Same rule as TimeToWaitBetweenFileFlush: 20 is reported and writes are dropped
                // until Initialize has created the repository.
                return _dataRepository?.TimeToWaitBetweenFileFlushCycle ?? 20;
            }
            set
            {
                if (_dataRepository != null)
                {
                    _dataRepository.TimeToWaitBetweenFileFlushCycle = value;
                }
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Called when core component is initialize.
        /// </summary>
        protected override void OnInitialize()
        {
            // Relies on Initialize having created _dataRepository, since the server configuration
            // is loaded from the repository itself.
            var serverConfiguration = EditableServerConfiguration.Load(_dataRepository);
            // Caching of the most recent files is switched on only when the stored configuration
            // asks for it, with the configured timeout.
            if (serverConfiguration.UseCacheForMostRecentFiles)
            {
                _dataRepository.EnableCaching(serverConfiguration.CacheTimeout);
            }
            _logger.Information(
                $"Setting maximum data standard file size to {serverConfiguration.MaximumDataStandardFileSizeInBytes} and data variable file size to {serverConfiguration.MaximumDataVariableFileSizeInBytes}");
            // The data accessor combines the ConfigurationAccess built in Initialize with global
            // standard and variable file size limits and their per-type overrides.
            _dataAccess = new DataAccess(_dataRepository, ConfigurationAccess,
                serverConfiguration.MaximumDataStandardFileSizeInBytes,
                serverConfiguration.MaximumDataVariableFileSizeInBytes,
                serverConfiguration.MaximumStandardFileSizeInBytesOverridePerType,
                serverConfiguration.MaximumVariableSizeFileSizeInBytesOverridePerType);
            _logger.Information($"Setting maximum events file size to {serverConfiguration.MaximumEventsFileSizeInBytes}");
            // Events and states each get a single maximum file size, with no per-type overrides.
            EventsAccess = new EventAccess(_dataRepository, serverConfiguration.MaximumEventsFileSizeInBytes);
            _logger.Information($"Setting maximum states file size to {serverConfiguration.MaximumStatesFileSizeInBytes}");
            StatesAccess = new StatesAccess(_dataRepository, serverConfiguration.MaximumStatesFileSizeInBytes);
        }

        /// <summary>
        /// Called when resources held by the core component should be freed.
        /// </summary>
        protected override void OnUninitialize()
        {
            // Only the data accessor is disposed here; the repository itself is disposed in
            // OnDispose.
            _dataAccess.Dispose();
        }

        /// <summary>
        /// Called when data service is starting.
        /// </summary>
        protected override bool OnStart()
        {
            // The watcher is null when Initialize has not run, in which case start does nothing
            // and still reports success. Handlers are attached before Start so the first threshold
            // crossing reaches subscribers.
            if (_directoriesSpaceWatcher != null)
            {
                _directoriesSpaceWatcher.LowDiskSpaceCriticalDown += OnDirectoriesSpaceWatcherLowDiskSpaceCriticalDown;
                _directoriesSpaceWatcher.LowDiskSpaceCriticalUp += OnDirectoriesSpaceWatcherLowDiskSpaceCriticalUp;
                _directoriesSpaceWatcher.LowDiskSpaceWarningDown += OnDirectoriesSpaceWatcherLowDiskSpaceWarningDown;
                _directoriesSpaceWatcher.LowDiskSpaceWarningUp += OnDirectoriesSpaceWatcherLowDiskSpaceWarningUp;
                _directoriesSpaceWatcher.Start();
            }

            return true;
        }

        /// <summary>
        /// Called when data service is stopping.
        /// </summary>
        protected override void OnStop()
        {
            if (_directoriesSpaceWatcher != null)
            {
                // Stopping first ends new notifications before the handlers are removed.
                _directoriesSpaceWatcher.Stop();
                _directoriesSpaceWatcher.LowDiskSpaceCriticalDown -= OnDirectoriesSpaceWatcherLowDiskSpaceCriticalDown;
                _directoriesSpaceWatcher.LowDiskSpaceCriticalUp -= OnDirectoriesSpaceWatcherLowDiskSpaceCriticalUp;
                _directoriesSpaceWatcher.LowDiskSpaceWarningDown -= OnDirectoriesSpaceWatcherLowDiskSpaceWarningDown;
                _directoriesSpaceWatcher.LowDiskSpaceWarningUp -= OnDirectoriesSpaceWatcherLowDiskSpaceWarningUp;
            }
        }

        /// <summary>
        /// Called when resources are disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // The repository is disposed before the counters and watcher that observe its folder,
            // and base.OnDispose runs last.
            DataRepository?.Dispose();
            if (_hardDriveIdleTimePerformanceCounterValueGetter != null)
            {
                // Each counter is unregistered from the monitoring service before it is disposed,
                // so the service no longer holds a disposed getter.
                _performanceMonitoringService?.UnregisterPerformanceValueGetter(_hardDriveIdleTimePerformanceCounterValueGetter);
                _hardDriveIdleTimePerformanceCounterValueGetter.Dispose();
            }

            if (_hardDrivePercentFullPerformanceCounterValueGetter != null)
            {
                _performanceMonitoringService?.UnregisterPerformanceValueGetter(_hardDrivePercentFullPerformanceCounterValueGetter);
                _hardDrivePercentFullPerformanceCounterValueGetter.Dispose();
            }

            _directoriesSpaceWatcher?.Dispose();
            base.OnDispose();
        }

        #region Setup

        #region Monitoring performance counters

        /// <summary>
        /// Registers a counter reporting how busy the repository's physical disk is. The first
        /// character of the archive path root is used as the drive letter, e.g. D:\data gives D,
        /// and the single PhysicalDisk instance whose name ends with D: (ignoring case) is chosen.
        /// Non-absolute paths, empty roots and drives without a matching instance are logged as
        /// warnings and leave the counter unregistered.
        /// </summary>
        private void CreateAndRegisterHardDriveIdleTimePerformanceCounterValueGetter()
        {
            try
            {
                // A UNC path is rooted but its root begins with a backslash, so the lookup below
                // would only match an instance name ending in a backslash and colon.
                if (System.IO.Path.IsPathRooted(_dataRepository.FilesArchive.ArchivePath))
                {
                    var dataRepoRoot =
                        System.IO.Path.GetPathRoot(_dataRepository.FilesArchive.ArchivePath);
                    if (!string.IsNullOrEmpty(dataRepoRoot))
                    {
                        var hardDriveLetter = dataRepoRoot[0];
                        var performanceCounterCategory = new PerformanceCounterCategory("PhysicalDisk");
                        // SingleOrDefault throws when more than one instance name ends with the
                        // same letter; that exception is caught below and logged as an error.
                        var physicalDiskInstanceName = performanceCounterCategory.GetInstanceNames().SingleOrDefault(name => name.EndsWith($"{hardDriveLetter}:", StringComparison.InvariantCultureIgnoreCase));
                        if (physicalDiskInstanceName != null)
                        {
                            // The raw idle percentage is turned into a busy percentage between 0
                            // and 100: an idle reading of 30 gives 70, and any reading above 100
                            // gives 0.
                            var readablePerformanceCounter =
                                new LantariaSystemPerformanceCounter(new PerformanceCounter("PhysicalDisk", "% Idle Time",
                                        physicalDiskInstanceName), performanceCounterCategory, "HardDriveIdleTime", $"HardDrive Idle Time Percent", $"%", 0d, 100d,
                                    diskIdleTime => diskIdleTime > 100f ? 0f : (100f - diskIdleTime));
                            _hardDriveIdleTimePerformanceCounterValueGetter = new PerformanceCounterValueGetter(readablePerformanceCounter);
                            _performanceMonitoringService.RegisterPerformanceValueGetter(_hardDriveIdleTimePerformanceCounterValueGetter);
                        }
                        else
                        {
                            _logger.Warning($"Cannot monitor hard drive idle time because not performance counter is available for drive letter {hardDriveLetter}");
                        }
                    }
                    else
                    {
                        _logger.Warning($"Cannot monitor hard drive idle time because it is not rooted on a drive letter at the drive root of data repository folder {_dataRepository.FilesArchive.ArchivePath}");
                    }
                }
                else
                {
                    _logger.Warning($"Cannot monitor hard drive idle time because data repository folder {_dataRepository.FilesArchive.ArchivePath} is not absolute");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Cannot setup monitoring performance counter of idle time percentage of hard drive");
            }
        }

        /// <summary>
        /// Registers a counter reporting how full the repository's logical disk is, finding the
        /// LogicalDisk instance by drive letter the same way as the idle time counter, with the
        /// same warnings and error handling.
        /// </summary>
        private void CreateAndRegisterDiskPercentFullPerformanceCounterValueGetter()
        {
            try
            {
                if (System.IO.Path.IsPathRooted(_dataRepository.FilesArchive.ArchivePath))
                {
                    var dataRepoRoot =
                        System.IO.Path.GetPathRoot(_dataRepository.FilesArchive.ArchivePath);
                    if (!string.IsNullOrEmpty(dataRepoRoot))
                    {
                        var hardDriveLetter = dataRepoRoot[0];
                        var performanceCounterCategory = new PerformanceCounterCategory("LogicalDisk");
                        var physicalDiskInstanceName = performanceCounterCategory.GetInstanceNames().SingleOrDefault(name => name.EndsWith($"{hardDriveLetter}:", StringComparison.InvariantCultureIgnoreCase));
                        if (physicalDiskInstanceName != null)
                        {
                            // The raw free space percentage is inverted: 25 percent free is
                            // reported as 75 percent full, and a reading above 100 is reported as
                            // 0.
                            var readablePerformanceCounter =
                                new LantariaSystemPerformanceCounter(
                                    new PerformanceCounter("LogicalDisk", "% Free Space", physicalDiskInstanceName), performanceCounterCategory,
                                    "HardDriveFull", "HardDrive Full Percent", $"%", 0d, 100d, diskFreeSpace => diskFreeSpace > 100f ? 0f : (100f - diskFreeSpace));
                            _hardDrivePercentFullPerformanceCounterValueGetter = new PerformanceCounterValueGetter(readablePerformanceCounter);
                            _performanceMonitoringService.RegisterPerformanceValueGetter(_hardDrivePercentFullPerformanceCounterValueGetter);
                        }
                        else
                        {
                            _logger.Warning($"Cannot monitor disk space because no performance counter is available for drive letter {hardDriveLetter}");
                        }
                    }
                    else
                    {
                        _logger.Warning($"Cannot monitor disk space because it is not rooted on a drive letter from the drive folder at the drive root of data repository folder {_dataRepository.FilesArchive.ArchivePath}");
                    }
                }
                else
                {
                    _logger.Warning($"Cannot monitor disk space because data repository folder {_dataRepository.FilesArchive.ArchivePath} is not absolute");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Cannot setup monitoring performance counter of free space percentage of hard drive");
            }
        }
        #endregion

        #endregion

        #region DirectoriesSpaceWatcher event handlers

        /// <summary>
        /// Rebuilds the snapshot, keeping the critical flag and description, replacing the warning
        /// flag and taking the warning description from the event.
        /// </summary>
        private void OnDirectoriesSpaceWatcherLowDiskSpaceWarningUp(
            object sender, LowDiskSpaceEventArgs lowDiskSpaceEventArgs)
        {
            _currentDiskSpaceInformation = new DiskSpaceInformation(
                _currentDiskSpaceInformation.DiskSpaceCritical,
                false,
                _currentDiskSpaceInformation.CriticalDescription,
                lowDiskSpaceEventArgs.WarningLimitDescription);

            // Raised after the snapshot is replaced, so a subscriber calling
            // GetDiskSpaceInformation already sees the new state; the watcher's arguments are
            // passed on unchanged.
            LowDiskSpaceWarningUp?.Invoke(this, lowDiskSpaceEventArgs);
        }

        /// <summary>
        /// Same pattern as the warning-up handler: critical fields are carried over and the warning
        /// flag and description are replaced before re-raising.
        /// </summary>
        private void OnDirectoriesSpaceWatcherLowDiskSpaceWarningDown(
            object sender, LowDiskSpaceEventArgs lowDiskSpaceEventArgs)
        {
            _currentDiskSpaceInformation = new DiskSpaceInformation(
                _currentDiskSpaceInformation.DiskSpaceCritical,
                true,
                _currentDiskSpaceInformation.CriticalDescription,
                lowDiskSpaceEventArgs.WarningLimitDescription);

            LowDiskSpaceWarningDown?.Invoke(this, lowDiskSpaceEventArgs);
        }

        /// <summary>
        /// Mirror of the warning handlers for the critical level: warning fields are carried over
        /// while the critical flag and description come from this handler and its event.
        /// </summary>
        private void OnDirectoriesSpaceWatcherLowDiskSpaceCriticalUp(
            object sender, LowDiskSpaceEventArgs lowDiskSpaceEventArgs)
        {
            _currentDiskSpaceInformation = new DiskSpaceInformation(
                false,
                _currentDiskSpaceInformation.DiskSpaceWarning,
                lowDiskSpaceEventArgs.CriticalLimitDescription,
                _currentDiskSpaceInformation.WarningDescription);

            LowDiskSpaceCriticalUp?.Invoke(this, lowDiskSpaceEventArgs);
        }

        /// <summary>
        /// Carries the warning fields over, replaces the critical flag and description from the
        /// event, then re-raises to subscribers.
        /// </summary>
        private void OnDirectoriesSpaceWatcherLowDiskSpaceCriticalDown(
            object sender, LowDiskSpaceEventArgs lowDiskSpaceEventArgs)
        {
            _currentDiskSpaceInformation = new DiskSpaceInformation(
                true,
                _currentDiskSpaceInformation.DiskSpaceWarning,
                lowDiskSpaceEventArgs.CriticalLimitDescription,
                _currentDiskSpaceInformation.WarningDescription);
            LowDiskSpaceCriticalDown?.Invoke(this, lowDiskSpaceEventArgs);
        }

        #endregion

        #region Updater

        /// <summary>
        /// Only failed updates are logged here; the wait in Initialize is released by
        /// OnUpdaterRunWorkerCompleted, not by this event.
        /// </summary>
        [SuppressMessage("ReSharper", "ParameterOnlyUsedForPreconditionCheck.Local")]
        private void OnUpdaterDataRepositoryUpdated(object sender, DataRepositoryUpdatedEventArgs dataRepositoryUpdatedEventArgs)
        {
            if (!dataRepositoryUpdatedEventArgs.UpdatedSuccessfully)
            {
                _logger.Error($"Cannot update of data repository {dataRepositoryUpdatedEventArgs.DataRepository.Identifier.DataRepositoryName} from version {dataRepositoryUpdatedEventArgs.FromVersion} to version {dataRepositoryUpdatedEventArgs.ToVersion}: {dataRepositoryUpdatedEventArgs.ErrorDetails}");
            }
        }

        /// <summary>
        /// Every progress report is traced, while a sub-task name is logged at information level
        /// only when it differs from the previous one, so a long sub-task appears once.
        /// </summary>
        private void OnUpdaterProgressChanged(object sender, ch.AlraBex.Lantaria.Threading.VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            _logger.Trace($"{verboseProgressChangedEventArgs.VerboseMessage}-{verboseProgressChangedEventArgs.ProgressPercentage}-");
            if (!verboseProgressChangedEventArgs.SubTask.Equals(_lastUpdaterSubTask))
            {
                _lastUpdaterSubTask = verboseProgressChangedEventArgs.SubTask;
                _logger.Information(verboseProgressChangedEventArgs.SubTask);
            }
        }

        /// <summary>
        /// An error message takes precedence over cancellation when both are present.
        /// </summary>
        private void OnUpdaterRunWorkerCompleted(object sender, ch.AlraBex.Lantaria.Threading.CompletionProgressChangedEventArgs runWorkerCompletedEventArgs)
        {
            if (runWorkerCompletedEventArgs.ErrorMessage != null)
            {
                _logger.Error($"DataRepository update {_dataRepository?.Identifier?.DataRepositoryName} ends with error: {runWorkerCompletedEventArgs.ErrorMessage}");
            }
            else if (runWorkerCompletedEventArgs.Cancelled)
            {
                _logger.Information($"{_dataRepository?.Identifier?.DataRepositoryName} update cancelled");
            }
            else
            {
                _logger.Information($"{_dataRepository?.Identifier?.DataRepositoryName} update ends without error");
            }
            // Set runs on every path, including error and cancellation, and releases the WaitOne
            // in Initialize; the AutoResetEvent then rearms itself.
            _autoResetEvent.Set();
        }

        #endregion

        /// <summary>
        /// Warning threshold at 10 percent free with FreeSpace at zero; static, so every instance
        /// shares it.
        /// </summary>
        private static readonly DirectoriesSpaceLimit _diskSpaceWarningLimit =
            new DirectoriesSpaceLimit
            {
                FreeSpace = 0L,
                PercentageFree = WARNING_PERCENT_FREE
            };

        /// <summary>
        /// Critical threshold at 5 percent free with FreeSpace at zero, shared like the warning
        /// limit.
        /// </summary>
        private static readonly DirectoriesSpaceLimit _diskSpaceCriticalLimit =
            new DirectoriesSpaceLimit
            {
                FreeSpace = 0L,
                PercentageFree = CRITICAL_PERCENT_FREE
            };

        /// <summary>
        /// Starts unsignalled so that Initialize blocks until the update completion handler signals
        /// it.
        /// </summary>
        private readonly AutoResetEvent _autoResetEvent = new AutoResetEvent(false);

        private const int WARNING_PERCENT_FREE = 10;
        private const int CRITICAL_PERCENT_FREE = 5;
        /// <summary>
        /// Name of the last update sub-task logged at information level; reset to empty on each
        /// Initialize.
        /// </summary>
        private string _lastUpdaterSubTask;
        private HdfDataRepository _dataRepository;
        private DataAccess _dataAccess;
        private PerformanceCounterValueGetter _hardDriveIdleTimePerformanceCounterValueGetter;
        private PerformanceCounterValueGetter _hardDrivePercentFullPerformanceCounterValueGetter;
        private readonly IPerformanceMonitoringService _performanceMonitoringService;
        private DirectoriesSpaceWatcher _directoriesSpaceWatcher;
        /// <summary>
        /// Only replaced as a whole by the four watcher handlers and read by
        /// GetDiskSpaceInformation.
        /// </summary>
        private DiskSpaceInformation _currentDiskSpaceInformation;

        /// <summary>
        /// Static, so all instances write to the same Processing logger.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("Processing");

        #endregion
    }
}
