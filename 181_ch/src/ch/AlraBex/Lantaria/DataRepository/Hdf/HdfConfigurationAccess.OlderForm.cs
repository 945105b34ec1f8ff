/*
 * Gives access to configuration data through a configuration files mapping shared by a lazily
 * built reader and writer. The constructor loads the persisted mapping and keeps it only if its
 * file list matches the configuration files found on disk; otherwise, or on a forced reset, it
 * deletes the persisted file and starts an empty mapping, saving it at once. A reset also drops
 * the cached reader and writer so they are rebuilt over the new mapping. Dispose saves mapping
 * modifications.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using ch.AlraBex.Lantaria.DataRepository.Hd;
    using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

    /// <summary>
    /// Class HdfConfigurationAccess.
    /// </summary>
    internal class HdfConfigurationAccess : IHdfConfigurationAccess
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfConfigurationAccess"/> class.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        /// <param name="enforceFilesMappingReset">if set to <c>true</c> [enforce files mapping reset].</param>
        public HdfConfigurationAccess(HdfDataRepository dataRepository, bool enforceFilesMappingReset = false)
        {
            _dataRepository = dataRepository;
            var tmpFilesArchive = dataRepository?.FilesArchive;

            // A null repository or a null archive both throw here, named after the local variable.
            _filesArchive =  tmpFilesArchive ?? throw new ArgumentNullException(nameof(tmpFilesArchive));

            if (enforceFilesMappingReset)
            {
                CreateNewFileMapping();
            }
            else
            {
                // A missing mapping file, or one that cannot be opened, leaves the field null so a
                // fresh mapping is created below.
                if (dataRepository.FilesArchive.ContainsFile(HdfConfigurationProvider.ConfigurationFilesMappingFileName))
                {
                    if (dataRepository.FilesArchive.TryOpenFile(HdfConfigurationProvider.ConfigurationFilesMappingFileName, out var stream))
                    {
                        using (stream)
                        {
                            try
                            {
                                _configurationFilesMapping = HdfConfigurationProvider.ConfigurationFilesMappingPersistanceManager.Load<HdfConfigurationFilesMapping>(stream, out _);
                                // Loaded mappings need the repository reference, which the
                                // persisted data does not supply.
                                _configurationFilesMapping.DataRepository = dataRepository;

                                // Combines the top-level configuration mappings with those of each
                                // gateway, so gateway files take part in the comparison.
                                var allFileMappingsInPersistanceObject = _configurationFilesMapping.GetAllConfigurationFileMapping().Union(_configurationFilesMapping.Gateways.SelectMany(g => _configurationFilesMapping.GetAllConfigurationFileMappingForGateway(g)));
                                var configRegex = new Regex(HdfConfigurationProvider.ConfigurationFilePattern);
                                var filesInMappings = allFileMappingsInPersistanceObject.Select(f => f.FilePath);
                                // Lists the configuration directory recursively and keeps only
                                // files whose name matches the configuration file pattern.
                                var filesOnDisk = dataRepository.FilesArchive.GetFilesList(HdfConfigurationProvider.ConfigurationFilesDirectory, true).Where(f => configRegex.IsMatch(Path.GetFileName(f) ?? string.Empty));
                                // Three checks must all pass: equal counts, every mapped path
                                // present in the archive, and every matching disk file listed in
                                // the mapping.
                                if (filesInMappings.Count() != filesOnDisk.Count())
                                {
                                    _configurationFilesMapping = null;
                                }
                                else if (!allFileMappingsInPersistanceObject.All(f => _filesArchive.ContainsFile(f.FilePath)))
                                {
                                    _configurationFilesMapping = null;
                                }
                                else if (!filesOnDisk.All(f => filesInMappings.Contains(f)))
                                {
                                    _configurationFilesMapping = null;
                                }
                            }
                            catch (XmlPersistanceParsingException exception)
                            {
                                // Only XML parsing errors are caught; if Load threw, the field is
                                // still null and a new mapping is created below, while other
                                // exceptions leave the constructor.
                                _logger.Information(Resources.Resources.HdfReadingError, exception);
                            }
                        }
                    }
                }
            }

            // Covers a forced reset, a missing or unreadable file, a parse error and a failed
            // consistency check.
            if (_configurationFilesMapping == null)
            {
                CreateNewFileMapping();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clearing the cached reader and writer makes the next GetReader or GetWriter build them
        /// over the new mapping.
        /// </summary>
        public void ResetAndInitializeFileMappings()
        {
            CreateNewFileMapping();
            _configurationReader = null;
            _configurationWriter = null;
        }

        public IHdfConfigurationReader GetReader()
        {
            // Reader and writer capture the mapping current at creation; a later reset discards
            // them so they are created again.
            _configurationReader ??= new HdfConfigurationReader(() => _dataRepository.GeneralInformationsAccess.ConfigurationIdentifier,  _filesArchive, _configurationFilesMapping);
            return _configurationReader;
        }

        IConfigurationReader IConfigurationAccess.GetReader()
        {
            return GetReader();
        }

        public IHdfConfigurationWriter GetWriter()
        {
            _configurationWriter ??= new HdfConfigurationWriter(_filesArchive, _configurationFilesMapping);
            return _configurationWriter;
        }

        IConfigurationWriter IConfigurationAccess.GetWriter()
        {
            return GetWriter();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Only the mapping is saved; the cached reader and writer are not disposed here.
        /// </summary>
        public void Dispose()
        {
            _configurationFilesMapping?.SaveModifications();
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(Software.LantariaDataRepository);
        private readonly IFilesArchive _filesArchive;
        private HdfConfigurationFilesMapping _configurationFilesMapping;
        private HdfConfigurationReader _configurationReader;
        private HdfConfigurationWriter _configurationWriter;
        private readonly HdfDataRepository _dataRepository;
        /// <summary>
        /// Deletes the persisted mapping file, creates an empty mapping bound to the repository,
        /// and saves it immediately so the archive holds a file matching the new state.
        /// </summary>
        private void CreateNewFileMapping()
        {
            _dataRepository.FilesArchive.RemoveFile(HdfConfigurationProvider.ConfigurationFilesMappingFileName);
            _configurationFilesMapping = new HdfConfigurationFilesMapping(_filesArchive, null){DataRepository = _dataRepository};
            _configurationFilesMapping.SaveModifications();
        }

        #endregion
    }
}
