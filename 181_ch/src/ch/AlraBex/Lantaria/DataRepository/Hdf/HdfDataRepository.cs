/*
 * Opens or creates a file-based data repository made of a start file and a storage folder beside
 * it. The open start file serves as the repository lock for the object's lifetime, and a system
 * file archive is opened next to it. Most access objects are built lazily by their property
 * getters, rebuilt or reset by ResetFileMappings during updates, and released by Dispose. The
 * entity cache groups receive lambdas that resolve configurations through ConfigurationAccess only
 * when a cache asks for one. Configuration loaded and written events both funnel into
 * HandleConfigurationChange. The static factories create the folder and an empty start file before
 * constructing, while GetRepository and GetDataRepository open an existing repository and check
 * its version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    public sealed class HdfDataRepository : HdDataRepository<IHdfAnalysisParametersAccess, IHdfConfigurationAccess, IHdfDataAccess, IHdfEventsAccess, IHdfGeneralInformationsAccess, HdfDataRepositoryIdentifier, IHdfStatesAccess>, IServerDataRepository
    {
        #region Events

        /// <summary>
        /// Re-raised from the files archive's own event by OnNotEnoughFreeSpaceOnDisk, with this
        /// repository as the sender.
        /// </summary>
        public override event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

        #endregion

        #region Properties

        public override Version CurrentHdVersion
        {
            // Always 3.0, the same value stamped on newly created repositories.
            get { return CurrentHdfVersion; }
        }

        public override IHdfAnalysisParametersAccess AnalysisParametersAccess
        {
            get
            {
                if (_analysisParametersAccess == null)
                {
                    // Created on first read with false, whereas ResetFileMappings creates the same
                    // type with true; the other lazy getters follow the same pattern.
                    _analysisParametersAccess = new HdfAnalysisParametersAccess(this, false);
                }
                return _analysisParametersAccess;
            }
        }

        public override IHdfConfigurationAccess ConfigurationAccess
        {
            get
            {
                if (_configurationAccess == null)
                {
                    _configurationAccess = new HdfConfigurationAccess(this, false);
                    // Subscribed only when the getter creates the instance, so each subscription
                    // happens once per creation; Dispose removes both handlers before disposing
                    // the access.
                    _configurationAccess.GetReader().ConfigurationLoaded += OnConfigurationLoaded;
                    _configurationAccess.GetWriter().ConfigurationWritten += OnConfigurationWritten;
                }
                return _configurationAccess;
            }
        }

        public override IHdfDataAccess DataAccess
        {
            get
            {
                if (_dataAccess == null)
                {
                    // Receives the package components held in the static field, so it sees
                    // whatever the most recently constructed repository loaded.
                    _dataAccess = new HdfDataAccess(this, DataEntityCacheGroup, _loadedHdaPackageAccesses, false);
                }
                return _dataAccess;
            }
        }

        public override IHdfEventsAccess EventsAccess
        {
            get
            {
                if (_eventsAccess == null)
                {
                    _eventsAccess = new HdfEventsFilesMappingTemporary(this, EventEntityCacheGroup, false);
                }
                return _eventsAccess;
            }
        }

        public override IFilesAccess FilesAccess
        {
            get
            {
                if (_filesAccess == null)
                {
                    _filesAccess = new HdfFilesAccess(this);
                }
                return _filesAccess;
            }
        }

        public override IFilesArchive FilesArchive
        {
            // Not lazy: assigned in the constructor and set to null by Dispose, so reading it
            // after Dispose yields null.
            get { return _filesArchive; }
        }

        public override IHdfGeneralInformationsAccess GeneralInformationsAccess
        {
            get
            {
                if (_generalInformationsAccess == null)
                {
                    _generalInformationsAccess = new HdfGeneralInformationsAccess(this);
                }
                return _generalInformationsAccess;
            }
        }

        public override HdfDataRepositoryIdentifier Identifier { get; }

        public override IHdfStatesAccess StatesAccess
        {
            get
            {
                if (_statesAccess == null)
                {
                    _statesAccess = new HdfStatesAccess(this, StateEntityCacheGroup, false);
                }
                return _statesAccess;
            }
        }

        public static string DataRepositoryFolderName
        {
            get { return DATA_REPOSITORY_FOLDER_NAME; }
        }

        #endregion
        public static readonly Version CurrentHdfVersion = new Version(3, 0);

        /// <summary>
        /// Storage folder name; for a start file in C:\Data the storage folder becomes
        /// C:\Data\Storage.
        /// </summary>
        internal const string DATA_REPOSITORY_FOLDER_NAME = "Storage";

        /// <summary>
        /// Selects the lock mode in GetRepositoryLock and the update-descriptor path in
        /// GetDataRepositoryUpdateDescriptors.
        /// </summary>
        private readonly bool _metaDataReadOnly;

        /// <summary>
        /// Taken around disposal and detachment of the archive in Dispose.
        /// </summary>
        private readonly object _filesArchiveLock = new object();

        /// <summary>
        /// Appended after the base class updaters in GetUpdaters.
        /// </summary>
        private readonly List<IHdDataRepositoryUpdater> _dataRepositoryUpdaters = new List<IHdDataRepositoryUpdater>
        {
            new HdfDataRepositoryConfigurationIdentifierUpdaterV2ToV21()
        };

        private IFilesAccess _filesAccess;

        private HdfAnalysisParametersAccess _analysisParametersAccess;

        private HdfConfigurationAccess _configurationAccess;

        private HdfDataAccess _dataAccess;


        private HdfEventsFilesMappingTemporary _eventsAccess;

        private HdfGeneralInformationsAccess _generalInformationsAccess;

        private HdfStatesAccess _statesAccess;

        /// <summary>
        /// Kept open from construction until ReleaseRepositoryLock; its share mode is what keeps
        /// other openers out.
        /// </summary>
        private SafeFinalizerFileStream _startFileStream;


        private IFilesArchive _filesArchive;
        
        /// <summary>
        /// Static, so it is shared by all instances and overwritten by every constructor call
        /// through LoadPackageAccessComponents.
        /// </summary>
        private static IEnumerable<IHdPackageAccess> _loadedHdaPackageAccesses;

        private HdfDataRepository(HdfDataRepositoryIdentifier identifier, bool metaDataReadOnly, bool createArchive)
        {
            Identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
            _metaDataReadOnly = metaDataReadOnly;
            // Package updaters are registered before the lock is taken and before
            // CheckDataRepositoryVersion runs.
            LoadPackageAccessComponents();
            // Throws InvalidOperationException when the start file cannot be opened in the
            // required mode; this call is outside the try, so Dispose does not run on that path.
            GetRepositoryLock(_metaDataReadOnly);
            try
            {
                // The system archive is opened read-write with FileShare.None, whatever the
                // metadata flag; createArchive is passed through so a new archive is made only for
                // new repositories.
                _filesArchive = FileArchivesFactoryFactory.GetArchive(Identifier, FileAccess.ReadWrite, FileShare.None, null, FileArchiveType.System, createArchive);
                _filesArchive.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
                if (createArchive)
                {
                    // Only new repositories get their general informations initialized; existing
                    // ones keep what is stored.
                    HdfGeneralInformations.Initialize(this);
                }
                // None of these lambdas run during construction, so ConfigurationAccess and
                // GeneralInformationsAccess are not created until a cache first queries them.
                DataEntityCacheGroup = new DataEntityCacheGroup(() => GeneralInformationsAccess.ConfigurationIdentifier,
                    new DataEntityCache(() => ActiveConfigurationGetter(), i => ConfigurationGetter(i)),
                    GatewaysGetter,
                    GetNewGatewayDataEntityCache);
                StateEntityCacheGroup = new StateEntityCacheGroup(() => GeneralInformationsAccess.ConfigurationIdentifier,
                    new StateEntityCache(() => ActiveConfigurationGetter(), i => ConfigurationGetter(i)),
                    GatewaysGetter,
                    GetNewGatewayStateEntityCache);
                EventEntityCacheGroup = new EventEntityCacheGroup(() => GeneralInformationsAccess.ConfigurationIdentifier,
                    new EventEntityCache(() => ActiveConfigurationGetter(), i => ConfigurationGetter(i)),
                    GatewaysGetter,
                    GetNewGatewayEventEntityCache);
                // A new repository is stamped with the current version, while an existing one goes
                // through the base version check.
                if (createArchive)
                {
                    DataRepositoryVersion = CurrentHdfVersion;
                }
                else
                {
                    CheckDataRepositoryVersion();
                }
            }
            catch
            {
                // Dispose releases whatever was opened so far, including the start file lock,
                // before the original exception is rethrown.
                Dispose();
                throw;
            }
        }

        protected override DataEntityCacheGroup DataEntityCacheGroup { get; }

        protected override EventEntityCacheGroup EventEntityCacheGroup { get; }

        protected override StateEntityCacheGroup StateEntityCacheGroup { get; }

        protected override bool IsDataRepositoryUpToDate { get; set; }

        private Func<LantariaConfiguration> ActiveConfigurationGetter
        {
            // Each read returns a new lambda that goes through the ConfigurationAccess getter,
            // which creates the access if needed.
            get { return () => ConfigurationAccess.GetReader().GetActiveConfiguration(); }
        }

        private Func<int, LantariaConfiguration> ConfigurationGetter
        {
            get { return revision => ConfigurationAccess.GetReader().GetConfiguration(revision); }
        }

        private Func<IEnumerable<LantariaConfigurationIdentifier>> GatewaysGetter
        {
            get { return () => ConfigurationAccess.GetReader().GetGateways(); }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger("HdfDataRepository");

        // Creation and destruction methods
        public static HdfDataRepository CreateDataRepository(string startFileName, string folder, bool replace, bool metaDataReadOnly = false)
        {
            // Both arguments are validated before anything on disk is touched.
            if (!PathEx.IsValidFileName(startFileName))
            {
                throw new ArgumentException("Invalid file name!", nameof(startFileName));
            }
            if (!PathEx.IsValidFolderPath(folder, true))
            {
                throw new ArgumentException("Invalid folder path!", nameof(folder));
            }
            // For folder C:\Data and start file repo.hdf, this gives C:\Data\repo.hdf and
            // C:\Data\Storage.
            string startFilePath = Path.Combine(folder, startFileName);
            var storageFolder = Path.Combine(folder, DATA_REPOSITORY_FOLDER_NAME);
            CreateRepository(startFilePath, storageFolder, replace);
            return new HdfDataRepository(new HdfDataRepositoryIdentifier(startFilePath), metaDataReadOnly, true);
        }

        public static HdfDataRepository CreateDataRepository(HdfDataRepositoryIdentifier hdfDataRepositoryIdentifier, DataRepositoryOptions hdfDataRepositoryOptions, bool replace = false)
        {
            // Uses the identifier's WorkingFolder as the storage folder without appending the
            // storage folder name; null options make the repository writable.
            CreateRepository(hdfDataRepositoryIdentifier.StartFilePath, hdfDataRepositoryIdentifier.WorkingFolder, replace);
            return new HdfDataRepository(new HdfDataRepositoryIdentifier(hdfDataRepositoryIdentifier.StartFilePath), hdfDataRepositoryOptions?.MetaDataOnlyAccess ?? false, true);
        }

        public static HdfDataRepository GetRepository(string startFileName, bool metaDataReadOnly = false)
        {
            // The string is used directly as the start file path; the start file must already
            // exist, because the lock opens it with FileMode.Open.
            return new HdfDataRepository(new HdfDataRepositoryIdentifier(startFileName), metaDataReadOnly, false);
        }

        public static IDataRepository GetDataRepository(HdfDataRepositoryIdentifier hdfDataRepositoryIdentifier, DataRepositoryOptions hdfDataRepositoryOptions)
        {
            return new HdfDataRepository(hdfDataRepositoryIdentifier, hdfDataRepositoryOptions?.MetaDataOnlyAccess ?? false, false);
        }

        public override void ForceFlush()
        {
            // Buffered data is written out before the base flush runs; nothing is flushed if
            // DataAccess was never created.
            _dataAccess?.FlushBufferizedData();
            base.ForceFlush();
        }

        public override void Dispose()
        {
            // Each access is disposed and then nulled, so a second Dispose skips it; reading a
            // property afterward would create a fresh instance.
            if (_generalInformationsAccess != null)
            {
                _generalInformationsAccess.Dispose();
                _generalInformationsAccess = null;
            }
            if (_dataAccess != null)
            {
                _dataAccess.Dispose();
                _dataAccess = null;
            }
            if (_eventsAccess != null)
            {
                _eventsAccess.Dispose();
                _eventsAccess = null;
            }
            if (_statesAccess != null)
            {
                _statesAccess.Dispose();
                _statesAccess = null;
            }
            if (_analysisParametersAccess != null)
            {
                _analysisParametersAccess.Dispose();
                _analysisParametersAccess = null;
            }
            if (_configurationAccess != null)
            {
                _configurationAccess.GetReader().ConfigurationLoaded -= OnConfigurationLoaded;
                _configurationAccess.GetWriter().ConfigurationWritten -= OnConfigurationWritten;
                _configurationAccess.Dispose();
                _configurationAccess = null;
            }
            if (_filesArchive != null)
            {
                lock (_filesArchiveLock)
                {
                    // The archive is disposed before its handler is removed, all under the archive
                    // lock.
                    _filesArchive.Dispose();
                    _filesArchive.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
                    _filesArchive = null;
                }
            }
            ClearUpdaterWorkers();
            // Runs last, so the start file stays locked until every other component has been
            // closed.
            ReleaseRepositoryLock();
        }

        public void EnableCaching(TimeSpan cacheTimeout)
        {
            // Delegates to the archive and needs a live repository, because FilesArchive is null
            // after Dispose.
            FilesArchive.EnableCaching(cacheTimeout);
        }

        protected override void PrepareRepositoryForUpdate()
        {
            // do nothing for hdf
        }

        protected override void FinalizeUpdateOfRepository()
        {
            // do nothing for hdf
        }

        protected override void GetUpdaters(List<IHdDataRepositoryUpdater> updaters)
        {
            base.GetUpdaters(updaters);
            // Base updaters come first in the list, then the ones declared for this repository
            // type.
            updaters.AddRange(_dataRepositoryUpdaters);
        }

        protected override IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool isDataRepositoryTooRecent)
        {
            // In metadata read-only mode, descriptors are computed here instead of in the base
            // class. At version 2.1 with current 3.0, one descriptor from 2.1 to 3.0 is returned;
            // at 3.1 the list is empty and isDataRepositoryTooRecent is true; when the versions
            // are equal, the list is empty.
            if (this._metaDataReadOnly)
            {
                isDataRepositoryTooRecent = false;
                var ret = new List<IHdDataRepositoryUpdaterDescriptor>();
                var driUpdatedVersion = DataRepositoryVersion;
                if (DataRepositoryVersion != CurrentHdVersion)
                {
                    if (DataRepositoryVersion > CurrentHdVersion)
                    {
                        isDataRepositoryTooRecent = true;
                    }
                    else
                    {
                        ret.Add(new HdDataRepositoryUpdaterDescriptor(this, driUpdatedVersion, CurrentHdVersion, "Upgrading Hdf Repository to latest version"));
                    }
                }
                return ret;
            }
            return base.GetDataRepositoryUpdateDescriptors(out isDataRepositoryTooRecent);
        }

        protected override void ResetFileMappings()
        {
            // Each access is either created with true, when it does not exist yet, or reset in
            // place.
            if (_dataAccess == null)
            {
                _dataAccess = new HdfDataAccess(this, DataEntityCacheGroup, _loadedHdaPackageAccesses, true);
            }
            else
            {
                _dataAccess.ResetAndInitializeFileMappings();
            }

            if (_eventsAccess == null)
            {
                _eventsAccess = new HdfEventsFilesMappingTemporary(this, EventEntityCacheGroup, true);
            }
            else
            {
                _eventsAccess.ResetAndInitializeFileMappings();
            }

            if (_statesAccess == null)
            {
                _statesAccess = new HdfStatesAccess(this, StateEntityCacheGroup, true);
            }
            else
            {
                _statesAccess.ResetAndInitializeFileMappings();
            }

            if (_analysisParametersAccess == null)
            {
                _analysisParametersAccess = new HdfAnalysisParametersAccess(this, true);
            }
            else
            {
                _analysisParametersAccess.ResetAndInitializeFileMappings();
            }

            if (_configurationAccess == null)
            {
                // In this branch the loaded and written handlers are not subscribed here, unlike
                // the ConfigurationAccess getter.
                _configurationAccess = new HdfConfigurationAccess(this, true);
            }
            else
            {
                _configurationAccess.ResetAndInitializeFileMappings();
                // The reset replaces the reader and writer, so the handlers are hooked to the new
                // ones.
                _configurationAccess.GetReader().ConfigurationLoaded += OnConfigurationLoaded;
                _configurationAccess.GetWriter().ConfigurationWritten += OnConfigurationWritten;
            }
        }

        /// <summary>
        /// Builds the cache for one gateway; when the gateway's configuration cannot be found, both
        /// lambdas return null instead of throwing.
        /// </summary>
        private DataEntityCache GetNewGatewayDataEntityCache(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return new DataEntityCache(()
                    => ConfigurationAccess.GetReader().TryGetActiveGatewayConfiguration(configurationIdentifier, out LantariaConfiguration activeConfiguration) ? activeConfiguration : null,
                revision
                    => ConfigurationAccess.GetReader().TryGetGatewayConfiguration(configurationIdentifier, revision, out LantariaConfiguration configuration) ? configuration : null
            );
        }

        private StateEntityCache GetNewGatewayStateEntityCache(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return new StateEntityCache(()
                    => ConfigurationAccess.GetReader().TryGetActiveGatewayConfiguration(configurationIdentifier, out LantariaConfiguration activeConfiguration) ? activeConfiguration : null,
                revision
                    => ConfigurationAccess.GetReader().TryGetGatewayConfiguration(configurationIdentifier, revision, out LantariaConfiguration configuration) ? configuration : null
            );
        }

        private EventEntityCache GetNewGatewayEventEntityCache(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return new EventEntityCache(()
                    => ConfigurationAccess.GetReader().TryGetActiveGatewayConfiguration(configurationIdentifier, out LantariaConfiguration activeConfiguration) ? activeConfiguration : null,
                revision
                    => ConfigurationAccess.GetReader().TryGetGatewayConfiguration(configurationIdentifier, revision, out LantariaConfiguration configuration) ? configuration : null
            );
        }

        private void OnNotEnoughFreeSpaceOnDisk(object sender, NotifyNotEnoughFreeSpaceOnDiskArgs args)
        {
            // Not raised when nothing has subscribed.
            NotEnoughFreeSpaceOnDisk?.Invoke(this, args);
        }

        private static void CreateRepository(string startFilePath, string storageFolder, bool replace = false)
        {
            // The first two checks run before any deletion, so null arguments leave the disk
            // untouched.
            if (startFilePath == null)
            {
                throw new ArgumentNullException(nameof(startFilePath));
            }
            if (storageFolder == null)
            {
                throw new ArgumentNullException(nameof(storageFolder));
            }
            if (replace)
            {
                // With replace, the start file is removed and the storage folder deleted
                // recursively with all its contents.
                FileEx.SafeDelete(startFilePath, 10000);
                if (Directory.Exists(storageFolder))
                {
                    Directory.Delete(storageFolder, true);
                }
            }
            // Without replace, an existing storage folder aborts creation, but an existing start
            // file does not; File.Create below truncates it.
            if (Directory.Exists(storageFolder))
            {
                throw new ArgumentException("Directory already exist", nameof(storageFolder));
            }
            _logger.Information("Creating data folder: {StorageFolder}", storageFolder);
            Directory.CreateDirectory(storageFolder);
            _logger.Information("Creating start file: {StartFilePath}", startFilePath);
            // The handle is closed at once so that the constructor's lock can reopen the file with
            // FileMode.Open.
            File.Create(startFilePath).Dispose();
        }

        private void GetRepositoryLock(bool metaDataReadOnly)
        {
            // A writer opens read-write and lets others only read; a metadata reader opens
            // read-only and lets others read and write. Under these share rules, a second writer
            // fails while the first writer is open, and readers can open alongside a single
            // writer.
            _startFileStream = new SafeFinalizerFileStream(Identifier.StartFilePath,
                                                FileMode.Open,
                                                metaDataReadOnly ? FileAccess.Read : FileAccess.ReadWrite,
                                                metaDataReadOnly ? FileShare.ReadWrite : FileShare.Read);
            if (!_startFileStream.IsFileStreamSane)
            {
                throw new InvalidOperationException("Can't lock repository file");
            }
        }

        private void ReleaseRepositoryLock()
        {
            // The stream may be null when construction failed before the lock was taken.
            _startFileStream?.Dispose();
        }

        private void LoadPackageAccessComponents()
        {
            _loadedHdaPackageAccesses = HdPackageAccessLoader.GetPackageAccessComponents();
            // Each loaded package's updaters are registered with the base class so that version
            // checks and updates can use them.
            _loadedHdaPackageAccesses.ForEach(p => RegisterUpdaters(p.Updaters));
        }

        private void OnConfigurationLoaded(object sender, ConfigurationLoadedEventArgs eventArgs)
        {
            // Loads and writes are handled the same way: both pass the configuration and its
            // identifier on.
            HandleConfigurationChange(eventArgs.Configuration, eventArgs.ConfigurationIdentifier);
        }

        private void OnConfigurationWritten(object sender, ConfigurationWrittenEventArgs eventArgs)
        {
            HandleConfigurationChange(eventArgs.Configuration, eventArgs.ConfigurationIdentifier);
        }
    }
}
