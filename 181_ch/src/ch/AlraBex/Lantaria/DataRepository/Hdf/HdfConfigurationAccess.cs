/*
 * Builds and holds the configuration reader and writer for an HDF data repository. Both rest on a
 * saved mapping from configuration revisions to files in the repository's files archive. On
 * construction the mapping is either rebuilt from the archive or loaded from its saved file, and a
 * loaded mapping is kept only if it matches the configuration files actually present; a mismatch
 * or an unreadable file causes a rebuild. The writer and reader share one mapping object, and the
 * reader also gets the writer. Resetting replaces the mapping and recreates both, and disposing
 * saves the mapping and disposes the reader.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Aethon.IO;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.DataRepository.Hd;


namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Class giving access to configurations.
    /// </summary>
    internal class HdfConfigurationAccess : IHdfConfigurationAccess, IHdConfigurationAccess, IConfigurationAccess, IDisposable
    {
        #region private fields

        /// <summary>
        /// The archive is taken from the repository at construction, and every mapping, reader and
        /// writer built here works on it.
        /// </summary>
        private readonly IFilesArchive _filesArchive;

        /// <summary>
        /// Static Logger for the class HdfConfigurationAccess
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("HDFCONFIGACCESS");

        #endregion

        #region private member fields

        /// <summary>
        /// The mapping is null until it is loaded or rebuilt; the constructor ends with it set,
        /// because any null result falls back to CreateNewFileMapping.
        /// </summary>
        private HdfConfigurationFilesMapping _configurationFilesMapping;
        private HdfConfigurationReader _configurationReader;
        private HdfConfigurationWriter _configurationWriter;

        private readonly HdfDataRepository _dataRepository;

        #endregion

        #region public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfConfigurationAccess" /> class.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        /// <param name="enforceFilesMappingReset">if set to <c>true</c> [enforce files mapping reset].</param>
        /// <exception cref="System.ArgumentNullException">dataRepository</exception>
        public HdfConfigurationAccess(HdfDataRepository dataRepository, Boolean enforceFilesMappingReset = false)
        {
            this._dataRepository = dataRepository;

            // A null repository and a repository without an archive both raise
            // ArgumentNullException for dataRepository; _dataRepository is assigned before this
            // check.
            if ((_filesArchive = dataRepository?.FilesArchive) == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }

            // When a reset is enforced, the saved mapping file is ignored and the mapping is
            // rebuilt from the archive contents.
            if (enforceFilesMappingReset)
            {
                this.CreateNewFileMapping();
            }
            else if (dataRepository.FilesArchive.ContainsFile(HdfConfigurationProvider.ConfigurationFilesMappingFileName))
            {
                // If the open fails, hasLoaded is false and the mapping stays null, so it is
                // rebuilt further down; the using block disposes the stream either way.
                bool hasLoaded = dataRepository.FilesArchive.TryOpenFile(HdfConfigurationProvider.ConfigurationFilesMappingFileName, out Stream stream, out FileArchiveStreamMode streamMode, true, FileArchiveStreamMode.Read, -1L);
                using (stream)
                {
                    if (hasLoaded)
                    {
                        try
                        {
                            _configurationFilesMapping = HdfConfigurationProvider.ConfigurationFilesMappingPersistanceManager.Load<HdfConfigurationFilesMapping>(stream, out _, true, true);
                            // A loaded mapping comes from the persistence factory, which sets no
                            // archive; assigning DataRepository sets both the repository and its
                            // archive, so SaveModifications and later lookups work.
                            _configurationFilesMapping.DataRepository = dataRepository;

                            // Top-level entries are joined with every gateway's entries, so the
                            // consistency check also covers files in gateway subfolders.
                            var allMappings = _configurationFilesMapping.GetAllConfigurationFileMapping().Union(_configurationFilesMapping.Gateways.SelectMany(g => _configurationFilesMapping.GetAllConfigurationFileMappingForGateway(g)));

                            var configRegex = new Regex(HdfConfigurationProvider.ConfigurationFilePattern);
                            var filesInMappings = allMappings.Select(f => f.FilePath);
                            // The archive's configuration directory is listed recursively and
                            // filtered by file name against the configuration pattern; these are
                            // the files actually present.
                            var filesInRepository = dataRepository.FilesArchive.GetFilesList(HdfConfigurationProvider.ConfigurationFilesDirectory, true).Where(f => configRegex.IsMatch(Path.GetFileName(f) ?? string.Empty));

                            // The saved mapping is reused only if three checks all pass: the
                            // counts are equal, every mapped file exists, and every present file
                            // is mapped. For example, 3 mapped files against 4 present files fails
                            // the count check.
                            if (filesInMappings.Count() != filesInRepository.Count()
                                || !allMappings.All(f => _filesArchive.ContainsFile(f.FilePath))
                                || !filesInRepository.All(f => filesInMappings.Contains(f)))
                            {
                                // cannot reuse mapping
                                _configurationFilesMapping = null;
                            }
                        }
                        catch (Persistance.Engine.Xml.XmlPersistanceParsingException e)
                        {
                            // A parse failure is only logged; the mapping stays null and is
                            // rebuilt below.
                            HdfConfigurationAccess._logger.Information("Configuration file mapping not readable.", e);
                        }
                    }
                }
            }

            if (_configurationFilesMapping == null)
            {
                this.CreateNewFileMapping();
            }

            // The writer is created first because the reader is constructed with it.
            _configurationWriter = new HdfConfigurationWriter(_filesArchive, _configurationFilesMapping);
            // The identifier is read through a lambda each time the reader calls it, so the reader
            // sees the repository's identifier at that moment rather than a value captured at
            // construction.
            _configurationReader = new HdfConfigurationReader(() => this._dataRepository.GeneralInformationsAccess.ConfigurationIdentifier, _filesArchive, _configurationFilesMapping, _configurationWriter);
        }

        /// <summary>
        /// Reset and Initialize the files mappings.
        /// </summary>
        public void ResetAndInitializeFileMappings()
        {
            // This replaces the mapping object, and the reader and writer are re-created so they
            // use the new one.
            this.CreateNewFileMapping();

            // The old reader is disposed before it is replaced, while the old writer is simply
            // dropped.
            _configurationReader.Dispose();
            _configurationWriter = new HdfConfigurationWriter(_filesArchive, _configurationFilesMapping);
            _configurationReader = new HdfConfigurationReader(() => this._dataRepository.GeneralInformationsAccess.ConfigurationIdentifier, _filesArchive, _configurationFilesMapping, _configurationWriter);
        }

        #endregion

        #region Implementation of IHdfConfigurationAccess

        /// <summary>
        /// Gets the reader of this mechanism.
        /// </summary>
        /// <returns>The <see cref="IConfigurationReader" /> instance that allows reading the managed information.</returns>
        public IHdfConfigurationReader GetReader()
        {
            return _configurationReader;
        }

        #endregion

        #region Implementation of IConfigurationAccess

        IConfigurationReader IConfigurationAccess.GetReader()
        {
            return GetReader();
        }

        IConfigurationWriter IConfigurationAccess.GetWriter()
        {
            return GetWriter();
        }

        #endregion

        #region Implementation of IHdfConfigurationAccess

        /// <summary>
        /// Gets the writer of this mechanism.
        /// </summary>
        /// <returns>The <see cref="IConfigurationWriter" /> instance that allows writing the managed information.</returns>
        public IHdfConfigurationWriter GetWriter()
        {
            return this._configurationWriter;
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            // The mapping's in-memory changes are written to the archive before the reader is
            // disposed.
            _configurationFilesMapping?.SaveModifications();

            _configurationReader.Dispose();
        }

        #endregion

        #region Initializing Methods

        /// <summary>
        /// Remove the configuration file mapping from files archive and re-create it.
        /// </summary>
        private void CreateNewFileMapping()
        {
            // The saved mapping file is removed first, so the archive holds no stale copy if
            // building the new mapping fails.
            _dataRepository.FilesArchive.RemoveFile(HdfConfigurationProvider.ConfigurationFilesMappingFileName);

            // The constructor scans the configuration folder and its gateway subfolders;
            // DataRepository must be set before SaveModifications, which throws without it.
            _configurationFilesMapping = new HdfConfigurationFilesMapping(_filesArchive)
            {
                DataRepository = _dataRepository
            };

            _configurationFilesMapping.SaveModifications();
        }

        #endregion
    }
}
