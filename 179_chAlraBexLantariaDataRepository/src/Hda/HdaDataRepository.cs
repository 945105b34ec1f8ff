/*
 * Opens or creates an hda archive and hands out lazily built access objects for its analysis
 * parameters, configuration, data, events, general informations and states, all working on one
 * files archive opened with per-instance access and share modes. The private constructor loads
 * package components, opens the archive, builds data, state and event cache groups whose lookups
 * call back into the configuration reader, then stamps or checks the version. For updates
 * everything is closed and the archive reopened as legacy, then reopened with the caller's
 * options, after which ResetFileMappings rebuilds or resets each access object. Configuration and
 * disk space events are forwarded from the reader, writer and archive.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    /// Represents a hda data repository.
    /// </summary>
    public sealed class HdaDataRepository : HdDataRepository<IHdaAnalysisParametersAccess, IHdaConfigurationAccess, 
                                                                IHdaDataAccess, IHdaEventsAccess, IHdaGeneralInformationsAccess, 
                                                                HdaDataRepositoryIdentifier, IHdaStatesAccess>
    {
        #region Fields

        /// <summary>
        /// App settings keys read once by InitializePrivileges; their values are parsed as
        /// FileAccess and FileShare enum names.
        /// </summary>
        private const string HDA_FILE_ACCESS_MODE = "HDA_FILE_ACCESS_MODE";
        private const string HDA_FILE_SHARE_MODE = "HDA_FILE_SHARE_MODE";

        /// <summary>
        /// Built on first read of FilesAccess and kept for the life of the instance;
        /// CloseRepository does not clear it.
        /// </summary>
        private IFilesAccess _filesAccess;
        /// <summary>
        /// These access objects are created lazily by their properties, disposed and set to null by
        /// CloseRepository, and either rebuilt or reset in place by ResetFileMappings.
        /// </summary>
        private HdaAnalysisParametersAccess _analysisParametersAccess;
        private HdaConfigurationAccess _configurationAccess;
        private HdaDataAccess _dataAccess;
        private HdaEventsAccess _eventsAccess;
        private HdaGeneralInformationsAccess _generalInformationsAccess;
        private HdaStatesAccess _statesAccess;
        /// <summary>
        /// Null until the constructor or ResetFileMappings reads it from general informations;
        /// while it is null, StatesAccess passes the environment's current time instead.
        /// </summary>
        private DateTime? _creationTime;

        /// <summary>
        /// Static defaults from app settings, used by GetHdaDataRepository; each instance keeps
        /// the modes it was opened with in its own fields.
        /// </summary>
        private static FileAccess _defaultFileAccess;
        private static FileShare _defaultFileShare;
        private FileAccess _fileAccess;
        private FileShare _fileShare;

        private readonly DataRepositoryOptions _options;
        /// <summary>
        /// Static, so every instance shares whatever the most recent LoadPackageAccessComponenents
        /// call assigned; DataAccess and ResetFileMappings hand it to HdaDataAccess.
        /// </summary>
        private static IEnumerable<IHdPackageAccess> _loadedHdaPackageAccesses;
        /// <summary>
        /// Replaced by PrepareRepositoryForUpdate and FinalizeUpdateOfRepository and null after
        /// CloseRepository, in which case StatesAccess returns null and GetGateways yields nothing.
        /// </summary>
        private IFilesArchive _filesArchive;

        /// <summary>
        /// The current hda version.
        /// </summary>
        public static readonly Version CurrentHdaVersion;

        /// <summary>
        /// Updaters specific to this repository; GetUpdaters appends them after the ones the base
        /// class supplies.
        /// </summary>
        private readonly List<IHdDataRepositoryUpdater> _dataRepositoryUpdaters = new List<IHdDataRepositoryUpdater>
        {
            new HdaDataRepositoryConfigurationIdentifierUpdaterV2ToV21()
        };

        #endregion

        #region Events

        /// <summary>
        /// Occurs when there is not enough free space left on the disk for the current archive.
        /// </summary>
        public override event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the current hda version.
        /// </summary>
        /// <value>
        /// The current hda version.
        /// </value>
        public override Version CurrentHdVersion
        {
            get { return CurrentHdaVersion; }
        }

        /// <summary>
        /// Gets the analysis parameters access.
        /// </summary>
        /// <value>
        /// The analysis parameters access.
        /// </value>
        public override IHdaAnalysisParametersAccess AnalysisParametersAccess
        {
            // Built with false as its last argument here, whereas ResetFileMappings builds it with
            // true.
            get { return _analysisParametersAccess ?? (_analysisParametersAccess = new HdaAnalysisParametersAccess(this, false)); }
        }

        /// <summary>
        /// Gets the configuration access.
        /// </summary>
        /// <value>
        /// the configuration access.
        /// </value>
        public override IHdaConfigurationAccess ConfigurationAccess
        {
            get
            {
                // Creating the access also subscribes once to its reader and writer events, so
                // configuration changes reach HandleConfigurationChange; CloseRepository removes
                // these handlers before disposing it.
                if (_configurationAccess == null)
                {
                    _configurationAccess = new HdaConfigurationAccess(this, false);
                    _configurationAccess.GetReader().ConfigurationLoaded += OnConfigurationLoaded;
                    _configurationAccess.GetWriter().ConfigurationWritten += OnConfigurationWritten;
                }
                return _configurationAccess;
            }
        }

        /// <summary>
        /// Gets the data access.
        /// </summary>
        /// <value>
        /// The data access.
        /// </value>
        public override IHdaDataAccess DataAccess
        {
            get
            {
                // Needs the data cache group and the static package components, both set up in the
                // constructor before this can be read.
                return _dataAccess ?? (_dataAccess = new HdaDataAccess(this, DataEntityCacheGroup, _loadedHdaPackageAccesses, false));
            }
        }

        /// <summary>
        /// Gets the events access.
        /// </summary>
        /// <value>
        /// The events access.
        /// </value>
        public override IHdaEventsAccess EventsAccess
        {
            get
            {
                return _eventsAccess ?? (_eventsAccess = new HdaEventsAccess(this, EventEntityCacheGroup, false));
            }
        }

        /// <summary>
        /// Gets the files access.
        /// </summary>
        /// <value>
        /// The files access.
        /// </value>
        public override IFilesAccess FilesAccess
        {
            get
            {
                if (_filesAccess == null)
                {
                    _filesAccess = new HdaFilesAccess();
                }
                return _filesAccess;
            }
        }

        /// <summary>
        /// Gets the files archive.
        /// </summary>
        /// <value>
        /// The files archive.
        /// </value>
        public override IFilesArchive FilesArchive
        {
            get { return _filesArchive; }
        }

        /// <summary>
        /// Gets the general informations.
        /// </summary>
        /// <value>
        /// The general informations.
        /// </value>
        public override IHdaGeneralInformationsAccess GeneralInformationsAccess
        {
            get { return _generalInformationsAccess ?? (_generalInformationsAccess = new HdaGeneralInformationsAccess(this)); }
        }

        /// <summary>
        /// Gets the identifier, which describes this repository.
        /// </summary>
        /// <value>
        /// The identifier, which describes this repository.
        /// </value>
        public override HdaDataRepositoryIdentifier Identifier { get; }

        /// <summary>
        /// Gets the states access.
        /// </summary>
        /// <value>
        /// The states access.
        /// </value>
        public override IHdaStatesAccess StatesAccess
        {
            get
            {
                // Returns null while no archive is open, and otherwise uses the stored creation
                // time or, if none has been read yet, the environment's current time.
                if (_statesAccess == null && FilesArchive != null)
                {
                    _statesAccess = new HdaStatesAccess(this, StateEntityCacheGroup, _creationTime.GetValueOrDefault(LantariaEnvironment.Instance.Now), false);
                }
                return _statesAccess;
            }
        }

        protected override DataEntityCacheGroup DataEntityCacheGroup { get; }
        protected override EventEntityCacheGroup EventEntityCacheGroup { get; }
        protected override StateEntityCacheGroup StateEntityCacheGroup { get; }

        /// <summary>
        /// Starts as true; the constructor reads the creation time only if this is still true after
        /// CheckDataRepositoryVersion has run.
        /// </summary>
        protected override bool IsDataRepositoryUpToDate { get; set; } = true;

        /// <summary>
        /// The cache lambdas in the constructor read this property on every call, so they reach the
        /// configuration access and reader existing at that moment rather than one captured at
        /// construction.
        /// </summary>
        private Func<LantariaConfiguration> ActiveConfigurationGetter
        {
            get { return ConfigurationAccess.GetReader().GetActiveConfiguration; }
        }

        private Func<int, LantariaConfiguration> ConfigurationGetter
        {
            get { return ConfigurationAccess.GetReader().GetConfiguration; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="HdaDataRepository" /> class.
        /// </summary>
        static HdaDataRepository()
        {
            // The version stamped into new archives by the constructor and reported through
            // CurrentHdVersion.
            CurrentHdaVersion = new Version(3, 0);
            // Runs once per process, so the default modes reflect the app settings at the type's
            // first use only.
            InitializePrivileges();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HdaDataRepository" /> class.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="fileAccess">The file access.</param>
        /// <param name="fileShare">The file share.</param>
        /// <param name="options"><see cref="DataRepositoryOptions" />, which provide optional information.</param>
        /// <param name="createArchive">if set to <c>true</c>, a new archive is created.</param>
        private HdaDataRepository(HdaDataRepositoryIdentifier identifier, FileAccess fileAccess, FileShare fileShare, DataRepositoryOptions options, bool createArchive = false)
        {
            // Kept per instance, so creating a new archive does not change the modes of later
            // opens.
            _fileAccess = fileAccess;
            _fileShare = fileShare;
            _options = options;

            // A null identifier throws here, before any package component loads or any archive
            // opens.
            Identifier = identifier ?? throw new ArgumentNullException("identifier");
            // Package components and their updaters are registered before the archive opens, so
            // DataAccess and the update path can use them.
            LoadPackageAccessComponenents();

            // Opens the archive with this instance's modes; when createArchive is true a new
            // archive is requested instead of an existing one.
            _filesArchive = FileArchivesFactoryFactory.GetArchive(Identifier, _fileAccess, _fileShare, options, createNewArchive: createArchive);
            _filesArchive.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;

            // Any failure after the archive is open removes the disk space handler and disposes
            // the archive before rethrowing, so a failed construction leaves no archive open.
            try
            {
                if (createArchive)
                {
                    // A new archive gets its general informations written before the cache groups
                    // and the creation time read them.
                    HdaGeneralInformations.Initialize(this);
                }

                // Each cache group gets the current configuration identifier, a top level cache
                // resolving active and numbered configurations through the reader, the gateway
                // list, and a factory for per-gateway caches.
                DataEntityCacheGroup = new DataEntityCacheGroup(
                    () => GeneralInformationsAccess.ConfigurationIdentifier,
                    new DataEntityCache(() => ActiveConfigurationGetter(), configuration => ConfigurationGetter(configuration)),
                    GetGateways,
                    configurationIdentifier => GetNewGatewayDataEntityCache(configurationIdentifier));

                StateEntityCacheGroup = new StateEntityCacheGroup(
                    () => GeneralInformationsAccess.ConfigurationIdentifier,
                    new StateEntityCache(() => ActiveConfigurationGetter(), configuration => ConfigurationGetter(configuration)),
                    GetGateways,
                    configurationIdentifier => GetNewGatewayStateEntityCache(configurationIdentifier));

                EventEntityCacheGroup = new EventEntityCacheGroup(
                    () => GeneralInformationsAccess.ConfigurationIdentifier,
                    new EventEntityCache(() => ActiveConfigurationGetter(), configuration => ConfigurationGetter(configuration)),
                    GetGateways,
                    configurationIdentifier => GetNewGatewayEventEntityCache(configurationIdentifier));

                if (createArchive)
                {
                    // A fresh archive is stamped with the current version, so no version check
                    // runs for it.
                    DataRepositoryVersion = CurrentHdaVersion;
                    _creationTime = GeneralInformationsAccess.CreationTime;
                }
                else
                {
                    // For an existing archive the version is checked first; when the repository is
                    // not up to date the creation time stays null until ResetFileMappings sets it.
                    CheckDataRepositoryVersion();
                    if (IsDataRepositoryUpToDate)
                    {
                        _creationTime = GeneralInformationsAccess.CreationTime;
                        // Pushes the creation time into a states access built earlier, which would
                        // otherwise keep the fallback time it was given.
                        _statesAccess?.SetCreationDate(_creationTime.Value);
                    }
                }
            }
            catch (Exception)
            {
                _filesArchive.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
                _filesArchive.Dispose();
                throw;
            }
        }

        #endregion

        #region CreateNewDataRepository

        /// <summary>
        /// Factory method for creating a new hda data repository.
        /// </summary>
        /// <param name="dataRepositoryIdentifier">The identifier of the new data repository.</param>
        /// <param name="hdaDataRepositoryOptions"><see cref="DataRepositoryOptions" />, which provide optional information.</param>
        /// <returns>Writable instance of <see cref="HdaDataRepository" /> with initialized file structure.</returns>
        public static HdaDataRepository CreateNewDataRepository(HdaDataRepositoryIdentifier dataRepositoryIdentifier, DataRepositoryOptions hdaDataRepositoryOptions)
        {
            // New archives are opened read-write with no sharing, whatever the app settings
            // defaults are.
            return new HdaDataRepository(dataRepositoryIdentifier, FileAccess.ReadWrite, FileShare.None, hdaDataRepositoryOptions, true);
        }

        #endregion

        #region GetHdaDataRepository

        /// <summary>
        /// Gets the hda data repository.
        /// </summary>
        /// <param name="dataRepositoryIdentifier">The data repository identifier.</param>
        /// <param name="hdaDataRepositoryOptions"><see cref="DataRepositoryOptions" />, which provide optional information.</param>
        public static HdaDataRepository GetHdaDataRepository(HdaDataRepositoryIdentifier dataRepositoryIdentifier, DataRepositoryOptions hdaDataRepositoryOptions)
        {
            // Uses the shared static modes, which come from app settings.
            return new HdaDataRepository(dataRepositoryIdentifier, _defaultFileAccess, _defaultFileShare, hdaDataRepositoryOptions, false);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // Closes every access object and the archive before ClearUpdaterWorkers runs.
            CloseRepository();
            ClearUpdaterWorkers();
        }

        #endregion

        #region Update

        /// <inheritdoc />
        protected override void PrepareRepositoryForUpdate()
        {
            // Everything open is closed, then the archive is reopened with the same modes as a
            // legacy archive and without the caller's options.
            CloseRepository();
            _filesArchive = FileArchivesFactoryFactory.GetArchive(Identifier, _fileAccess, _fileShare, null, FileArchiveType.Legacy, createNewArchive: false);
            _filesArchive.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
        }

        /// <inheritdoc />
        protected override void FinalizeUpdateOfRepository()
        {
            CloseRepository();
            // After the update the archive is reopened with the caller's options and the default
            // archive type, and the disk space handler is hooked again because CloseRepository
            // removed it.
            _filesArchive = FileArchivesFactoryFactory.GetArchive(Identifier, _fileAccess, _fileShare, _options, createNewArchive: false);
            _filesArchive.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
        }

        /// <inheritdoc />
        protected override void GetUpdaters(List<IHdDataRepositoryUpdater> updaters)
        {
            // Base updaters come first, then the entries of _dataRepositoryUpdaters; package
            // updaters were registered separately through RegisterUpdaters.
            base.GetUpdaters(updaters);

            updaters.AddRange(_dataRepositoryUpdaters);
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Resets the file mappings.
        /// </summary>
        protected override void ResetFileMappings()
        {
            // Refreshes the creation time from general informations before the states access below
            // is built or updated with it.
            _creationTime = GeneralInformationsAccess.CreationTime;

            // Each access object missing here is built with true as its last argument; an existing
            // one keeps the same instance and only has its file mappings reset.
            if (_dataAccess == null)
            {
                _dataAccess = new HdaDataAccess(this, DataEntityCacheGroup, _loadedHdaPackageAccesses, true);
            }
            else
            {
                _dataAccess.ResetAndInitializeFileMappings();
            }

            if (_eventsAccess == null)
            {
                _eventsAccess = new HdaEventsAccess(this, EventEntityCacheGroup, true);
            }
            else
            {
                _eventsAccess.ResetAndInitializeFileMappings();
            }

            if (_statesAccess == null)
            {
                _statesAccess = new HdaStatesAccess(this, StateEntityCacheGroup, _creationTime!.Value, true);
            }
            else
            {
                // The creation date is updated before the mappings are reset, so the reset sees
                // the new date.
                _statesAccess.SetCreationDate(_creationTime.Value);
                _statesAccess.ResetAndInitializeFileMappings();
            }

            if (_analysisParametersAccess == null)
            {
                _analysisParametersAccess = new HdaAnalysisParametersAccess(this, true);
            }
            else
            {
                _analysisParametersAccess.ResetAndInitializeFileMappings();
            }

            if (_configurationAccess == null)
            {
                _configurationAccess = new HdaConfigurationAccess(this, true);
            }
            else
            {
                _configurationAccess.ResetAndInitializeFileMappings();
            }

            if (_configurationAccess == null)
            {
                _configurationAccess = new HdaConfigurationAccess(this, true);
            }
            else
            {
                _configurationAccess.ResetAndInitializeFileMappings();
                // The reset replaces the reader and writer, so their events are hooked again.
                _configurationAccess.GetReader().ConfigurationLoaded += OnConfigurationLoaded;
                _configurationAccess.GetWriter().ConfigurationWritten += OnConfigurationWritten;
            }
        }

        /// <summary>
        /// Yields no gateways while no archive is open, so cache groups calling it after
        /// CloseRepository do not build a new configuration access.
        /// </summary>
        private IEnumerable<LantariaConfigurationIdentifier> GetGateways()
        {
            return _filesArchive == null ? Enumerable.Empty<LantariaConfigurationIdentifier>() : ConfigurationAccess.GetReader().GetGateways();
        }

        /// <summary>
        /// Each lookup asks the configuration reader for this gateway's active or numbered
        /// configuration and yields null when the reader finds none.
        /// </summary>
        private DataEntityCache GetNewGatewayDataEntityCache(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return new DataEntityCache(
                () => ConfigurationAccess.GetReader().TryGetActiveGatewayConfiguration(configurationIdentifier, out var configuaration) ? configuaration : null,
                configuration => ConfigurationAccess.GetReader().TryGetGatewayConfiguration(configurationIdentifier, configuration, out var gatewayConfiguration) ? gatewayConfiguration : null);
        }

        /// <summary>
        /// Same lookups as the per-gateway data cache, used for state entities.
        /// </summary>
        private StateEntityCache GetNewGatewayStateEntityCache(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return new StateEntityCache(
                () => ConfigurationAccess.GetReader().TryGetActiveGatewayConfiguration(configurationIdentifier, out var configuaration) ? configuaration : null,
                configuration => ConfigurationAccess.GetReader().TryGetGatewayConfiguration(configurationIdentifier, configuration, out var gatewayConfiguration) ? gatewayConfiguration : null);
        }

        /// <summary>
        /// Same lookups as the per-gateway data cache, used for event entities.
        /// </summary>
        private EventEntityCache GetNewGatewayEventEntityCache(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return new EventEntityCache(
                () => ConfigurationAccess.GetReader().TryGetActiveGatewayConfiguration(configurationIdentifier, out var configuaration) ? configuaration : null,
                configuration => ConfigurationAccess.GetReader().TryGetGatewayConfiguration(configurationIdentifier, configuration, out var gatewayConfiguration) ? gatewayConfiguration : null);
        }

        #endregion

        #region EventHandling

        /// <summary>
        /// Occurs when there is not enough free space left on the disk for the current archive.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="NotifyNotEnoughFreeSpaceOnDiskArgs" /> instance containing the event data.</param>
        private void OnNotEnoughFreeSpaceOnDisk(object sender, NotifyNotEnoughFreeSpaceOnDiskArgs args)
        {
            // Re-raises the archive's event with this repository as sender; nothing happens when
            // no handler is attached.
            NotEnoughFreeSpaceOnDisk?.Invoke(this, args);
        }

        #endregion

        #region Privileges

        /// <summary>
        /// Initializes the privileges.
        /// </summary>
        private static void InitializePrivileges()
        {
            // A missing or unparsable value falls back to FileAccess.Read and FileShare.ReadWrite;
            // for example a setting of ReadWrite gives FileAccess.ReadWrite, while an absent
            // setting gives Read.
            var setting = ConfigurationManager.AppSettings[HDA_FILE_ACCESS_MODE];
            var hdaFileShareMode = ConfigurationManager.AppSettings[HDA_FILE_SHARE_MODE];

            if (!Enum.TryParse(setting, out _defaultFileAccess))
            {
                _defaultFileAccess = FileAccess.Read;
            }

            if (!Enum.TryParse(hdaFileShareMode, out _defaultFileShare))
            {
                _defaultFileShare = FileShare.ReadWrite;
            }
        }

        #endregion PrivilegesInitializePrivileges

        #region Utilities

        /// <summary>
        /// Loads the package access components.
        /// </summary>
        private void LoadPackageAccessComponenents()
        {
            // Reassigns the shared static field each time an instance is built and registers every
            // component's updaters with this instance.
            _loadedHdaPackageAccesses = HdPackageAccessLoader.GetPackageAccessComponents();
            _loadedHdaPackageAccesses.ForEach(p => RegisterUpdaters(p.Updaters));
        }

        private void CloseRepository()
        {
            // Each access object is disposed and nulled so the lazy properties build fresh ones
            // when read again.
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
                // Handlers are removed before disposal so a later configuration access does not
                // leave this one feeding HandleConfigurationChange.
                _configurationAccess.GetReader().ConfigurationLoaded -= OnConfigurationLoaded;
                _configurationAccess.GetWriter().ConfigurationWritten -= OnConfigurationWritten;
                _configurationAccess.Dispose();
                _configurationAccess = null;
            }

            if (_filesArchive != null)
            {
                // The archive is released last, after every access object built on it is gone.
                _filesArchive.Dispose();
                _filesArchive.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
                _filesArchive = null;
            }
        }
        private void OnConfigurationLoaded(object sender, ConfigurationLoadedEventArgs eventArgs)
        {
            // Loaded and written configurations both go to HandleConfigurationChange with the
            // configuration and its identifier.
            HandleConfigurationChange(eventArgs.Configuration, eventArgs.ConfigurationIdentifier);
        }

        private void OnConfigurationWritten(object sender, ConfigurationWrittenEventArgs eventArgs)
        {
            HandleConfigurationChange(eventArgs.Configuration, eventArgs.ConfigurationIdentifier);
        }

        #endregion
    }
}
