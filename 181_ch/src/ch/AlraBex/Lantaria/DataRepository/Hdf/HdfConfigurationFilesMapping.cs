/*
 * Keeps an in-memory index from configuration revision to configuration file in a files archive,
 * plus one nested index per gateway configuration identifier, and tracks which revision is Active
 * and which is Current. An instance built with an archive scans its folder and loads each
 * configuration file to learn its revision and status. At the top-level folder it also creates a
 * nested index for each subfolder whose name is a GUID. The persistence definition lets the whole
 * tree, including gateway indexes, be saved to and loaded from one mapping file. SaveModifications
 * writes that file through the owning data repository, which must be set first. A revision of -1
 * means no Active or Current configuration is known.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Aethon.IO;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Class giving access to the HDF configuration mapping.
    /// </summary>
    public class HdfConfigurationFilesMapping : IHdConfigurationFilesMapping, IDefinedObject, IDefinitionCapableObject
    {
        #region private fields

        /// <summary>
        /// This separator builds archive paths and splits subfolder names when the archive is
        /// scanned.
        /// </summary>
        private const Char FOLDER_SEPARATOR = '/';
        /// <summary>
        /// The repository is set only through DataRepository and is needed by SaveModifications to
        /// reach the archive's mapping file.
        /// </summary>
        private HdfDataRepository _dataRepository;

        /// <summary>
        /// The archive is set by the public constructor or by the DataRepository setter; instances
        /// created by the persistence factory have none until DataRepository is assigned.
        /// </summary>
        private IFilesArchive _filesArchive;

        private static readonly Logger _logger = LoggerProvider.GetLogger("FILE HDF");
        /// <summary>
        /// Each revision number maps to the entry that pairs the configuration with its archive
        /// file path; the persistence definition saves this dictionary under its field name.
        /// </summary>
        private readonly Dictionary<Int32, HdfConfigurationFileMapping> _configurationFileMappingByRevision = new();
        /// <summary>
        /// Each gateway identifier maps to a nested mapping rooted at a subfolder of the
        /// configuration directory, named after the identifier.
        /// </summary>
        private readonly Dictionary<LantariaConfigurationIdentifier, HdfConfigurationFilesMapping> _gatewayConfigurationFileMappings = new();

        #endregion

        #region nonpublic properties

        /// <summary>
        /// Setting the repository also replaces the archive with the repository's archive, or with
        /// null when the value is null.
        /// </summary>
        internal HdfDataRepository DataRepository
        { 
            get 
            { 
                return _dataRepository; 
            }
            set
            {
                _dataRepository = value;
                _filesArchive = value?.FilesArchive;
            }
        }

        #endregion

        #region public properties

        #region IHdConfigurationMap implementation

        /// <summary>
        /// Gets the current configuration revision.
        /// </summary>
        public Int32 CurrentConfigurationRevision { get; private set; }

        /// <summary>
        /// Gets the active configuration revision.
        /// </summary>
        public Int32 ActiveConfigurationRevision { get; private set; }

        /// <summary>
        /// Returns a copied array of revision numbers, so callers may enumerate it while the
        /// dictionary changes.
        /// </summary>
        public IEnumerable<Int32> Revisions => _configurationFileMappingByRevision.Keys.ToArray();

        /// <summary>
        /// Returns a copied array of gateway identifiers, for the same reason as Revisions.
        /// </summary>
        public IEnumerable<LantariaConfigurationIdentifier> Gateways => _gatewayConfigurationFileMappings.Keys.ToArray();

        /// <summary>
        /// The folder that is scanned; it defaults to the configuration directory, and gateway
        /// mappings use their own subfolder.
        /// </summary>
        public String Folder { get; private set; }

        #endregion

        #region IDefinedObject implementation

        /// <summary>
        /// Gives the persistence definition for the configuration files mapping.
        /// </summary>
        public IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        /// <summary>
        /// Gives the persistence definition for the configuration files mapping.
        /// </summary>
        public static PersistedElementDefinition<HdfConfigurationFilesMapping> PersistanceDefinition = new PersistedElementDefinition<HdfConfigurationFilesMapping>
            (
                nameof(HdfConfigurationFilesMapping),
                new IPropertyDefinition<HdfConfigurationFilesMapping>[]
                {
                    new ObjectDefinition<HdfConfigurationFilesMapping, Int32>
                        (
                            nameof(CurrentConfigurationRevision),
                            m => m.CurrentConfigurationRevision,
                            (m, v) => m.CurrentConfigurationRevision = v
                        ),
                    new ObjectDefinition<HdfConfigurationFilesMapping, Int32>
                        (
                            nameof(ActiveConfigurationRevision),
                            m => m.ActiveConfigurationRevision,
                            (m, v) => m.ActiveConfigurationRevision = v
                        ),
                    new ObjectDefinition<HdfConfigurationFilesMapping, String>
                        (
                            nameof(Folder),
                            m => m.Folder,
                            (m, v) => m.Folder = v
                        ),
                    new DictionaryDefinition<HdfConfigurationFilesMapping, Int32, HdfConfigurationFileMapping>
                        (
                            "_configurationFileMappingByRevision",
                            m => m._configurationFileMappingByRevision,
                            (m, k, v) => m._configurationFileMappingByRevision.Add(k, v),
                            (m, k) => m._configurationFileMappingByRevision.Remove(k)
                        ),
                    new DictionaryDefinition<HdfConfigurationFilesMapping, LantariaConfigurationIdentifier, HdfConfigurationFilesMapping>
                        (
                            "_gatewayConfigurationFileMappings",
                            m => m._gatewayConfigurationFileMappings,
                            (m, k, v) =>
                            {
                                // Identifiers restored as gateway keys are flagged as gateway
                                // configurations when added, and the flag is cleared again when a
                                // key is removed through the definition.
                                k.IsGatewayConfiguration = true;
                                m._gatewayConfigurationFileMappings.Add(k, v);
                            },
                            (m, k) => 
                            {
                                k.IsGatewayConfiguration = false;
                                m._gatewayConfigurationFileMappings.Remove(k);
                            }
                        ),
                },
                () => new HdfConfigurationFilesMapping()
            );

        #endregion

        #region ctors

        /// <summary>
        /// The persistence definition's factory uses this constructor; it sets no archive, no
        /// folder default and no -1 revisions, and it does no scanning, so those values come from
        /// the loaded data.
        /// </summary>
        private HdfConfigurationFilesMapping()
        {

        }

        /// <summary>
        /// Construction scans the archive at once, so building an instance reads every
        /// configuration file in its folder; a null archive raises ArgumentNullException.
        /// </summary>
        public HdfConfigurationFilesMapping(IFilesArchive filesArchive, String folder = null)
        {
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));

            Folder = folder ?? HdfConfigurationProvider.ConfigurationFilesDirectory;

            // All configurations registered are doing the HDFMapping. We set the Current and ActiveConfigurationMapping at -1 to initialize the mapping. 
            CurrentConfigurationRevision = -1;
            // Both revisions stay -1 until the scan finds a file with the Active or Current
            // status.
            ActiveConfigurationRevision = -1;

            InitializeConfigurationFilesMapping();
        }

        #endregion
        #region Methods

        #region public methodes

        #region IHdConfigurationMap Implementation

        /// <summary>
        /// Tries to gets a configuration file mapping for a given revision.
        /// </summary>
        /// <param name="revision">The revision.</param>
        /// <param name="configurationFileMapping">The resulting configuration file mapping.</param>
        /// <returns><c>true</c> if the desired configuration file mapping exists, <c>false</c> otherwise.</returns>
        public Boolean TryGetConfigurationFileMapping(Int32 revision, out IHdConfigurationFileMapping configurationFileMapping)
        {
            if (_configurationFileMappingByRevision.TryGetValue(revision, out var mapping))
            {
                configurationFileMapping = mapping;               
                return true;
            }
            else
            {
                configurationFileMapping = null;
                return false;
            }
        }

        /// <summary>
        /// Sets a configuration for the map.
        /// </summary>
        /// <param name="configuration">The configuration to map.</param>
        /// <returns>The created configuration file mapping.</returns>
        /// <remarks>The method create the necessary entries, ie. the flags for the configuration, and update the active and current configuration if there any</remarks>
        public IHdConfigurationFileMapping SetConfiguration(LantariaConfiguration configuration)
        {
            // The path depends only on the revision; for example, revision 7 gives "<configuration
            // directory>/config7.xml". An existing entry for the same revision is replaced.
            HdfConfigurationFileMapping configurationFileMapping = new HdfConfigurationFileMapping(configuration, GetConfigurationFilePath(configuration.Revision));
            SetConfiguration(configuration, configurationFileMapping);
            return configurationFileMapping;
        }

        /// <summary>
        /// Removes a configuration from the map. 
        /// </summary>
        /// <param name="revision">Revision of the configuration to remove.</param>
        public void RemoveConfiguration(int revision)
        {
            // Only the index entry is removed; the configuration file stays in the archive. A
            // removed revision that was Active or Current is reset to -1.
            if (_configurationFileMappingByRevision.TryGetValue(revision, out var hdfConfigurationFileMapping))
            {
                _configurationFileMappingByRevision.Remove(revision);

                if (ActiveConfigurationRevision == hdfConfigurationFileMapping.Revision)
                {
                    ActiveConfigurationRevision = -1;
                }
                else if (CurrentConfigurationRevision == hdfConfigurationFileMapping.Revision)
                {
                    CurrentConfigurationRevision = -1;
                }
            }
        }

        /// <summary>
        /// The whole mapping tree, including gateway mappings, is serialized into memory and then
        /// stored under the mapping file name; without a repository this throws
        /// InvalidOperationException.
        /// </summary>
        public void SaveModifications()
        {
            if (DataRepository == null)
            {
                throw new InvalidOperationException("Cannot save the configuration mapping if the data repository is not set.");
            }

            using (SmallBlockMemoryStream configurationFilesMappingStream = new SmallBlockMemoryStream())
            {
                HdfConfigurationProvider.ConfigurationFilesMappingPersistanceManager.Save(configurationFilesMappingStream, this, true, null);
                DataRepository.FilesArchive.SetFile(HdfConfigurationProvider.ConfigurationFilesMappingFileName, configurationFilesMappingStream, false);
            }
        }

        public IHdConfigurationFileMapping[] GetAllConfigurationFileMapping()
        {
            // Copies the entries into a new array, in the dictionary's enumeration order.
            return _configurationFileMappingByRevision.Values.Cast<IHdConfigurationFileMapping>().ToArray();
        }

        public IHdConfigurationFileMapping[] GetAllConfigurationFileMappingForGateway(LantariaConfigurationIdentifier configurationIdentifier)
        {
            if (!_gatewayConfigurationFileMappings.TryGetValue(configurationIdentifier, out var configurationFilesMapping))
            {
                // An unknown gateway yields an empty array, not null.
                return new IHdConfigurationFileMapping[0];
            }

            return configurationFilesMapping.GetAllConfigurationFileMapping();
        }

        public IHdConfigurationFileMapping SetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, LantariaConfiguration configuration)
        {
            if (!_gatewayConfigurationFileMappings.TryGetValue(configurationIdentifier, out var configurationFilesMapping))
            {
                // The first configuration for a gateway creates its nested mapping rooted at a
                // subfolder named after the identifier; constructing it creates that folder in the
                // archive and scans it.
                configurationFilesMapping = new HdfConfigurationFilesMapping(_filesArchive, $"{HdfConfigurationProvider.ConfigurationFilesDirectory}{HdfConfigurationFilesMapping.FOLDER_SEPARATOR}{configurationIdentifier.ConfigurationIdentifier}");
                _gatewayConfigurationFileMappings.Add(configurationIdentifier, configurationFilesMapping);
            }

            // For example, identifier X with revision 3 gives "<configuration
            // directory>/X/config3.xml", which lies inside the nested mapping's folder.
            HdfConfigurationFileMapping configurationFileMapping = new HdfConfigurationFileMapping(configuration, GetGatewayConfigurationFilePath(configurationIdentifier, configuration.Revision));
            // The configuration is registered in the nested mapping, so only that mapping's Active
            // or Current revision can change, not this one's.
            configurationFilesMapping.SetConfiguration(configuration, configurationFileMapping);
            return configurationFileMapping;
        }

        public Boolean TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, Int32 revision, out IHdConfigurationFileMapping hdConfigurationFileMapping)
        {
            if (!_gatewayConfigurationFileMappings.TryGetValue(configurationIdentifier, out var configurationFilesMapping))
            {
                hdConfigurationFileMapping = default;
                return false;
            }

            // The out parameter receives the found entry before removal, so the caller gets the
            // removed mapping.
            if (!configurationFilesMapping.TryGetConfigurationFileMapping(revision, out hdConfigurationFileMapping))
            {
                return false;
            }

            configurationFilesMapping.RemoveConfiguration(revision);
            return true;
        }

        public Boolean TryGetGatewayConfigurationFileMapping(LantariaConfigurationIdentifier configurationIdentifier, Int32 revision, out IHdConfigurationFileMapping configurationFileMapping)
        {
            if (!_gatewayConfigurationFileMappings.TryGetValue(configurationIdentifier, out var configurationFilesMapping))
            {
                configurationFileMapping = default;
                return false;
            }

            if (!configurationFilesMapping.TryGetConfigurationFileMapping(revision, out var foundConfigurationFileMapping))
            {
                configurationFileMapping = default;
                return false;
            }
            
            configurationFileMapping = foundConfigurationFileMapping;
            return true;
        }

        public Boolean TryGetLastGatewayConfigurationFileMapping(LantariaConfigurationIdentifier configurationIdentifier, out IHdConfigurationFileMapping configurationFileMapping)
        {
            configurationFileMapping = default;

            if (!_gatewayConfigurationFileMappings.TryGetValue(configurationIdentifier, out var configurationFilesMapping))
            {
                return false;
            }
            
            // This guard is needed because Max throws on an empty sequence.
            if (!configurationFilesMapping.Revisions.Any())
            {
                return false;
            }
            
            // The highest revision number is chosen, whatever its status.
            if (!configurationFilesMapping.TryGetConfigurationFileMapping(configurationFilesMapping.Revisions.Max(), out configurationFileMapping))
            {
                return false;
            }

            return true;
        }

        #endregion

        #endregion

        #region nonpublic methods

        #region HDFConfigurationFilesMapping

        /// <summary>
        /// Initialize the HdfConfigurationFilesMapping with all the data found in the files.
        /// </summary>
        private void InitializeConfigurationFilesMapping()
        {
            _logger.Debug("Initializing the Configuration Files Mapping", Array.Empty<Object>());

            // Create the config folder if it does not exists
            _filesArchive.CreateDirectory(this.Folder);

            // Parse all the files for config objects
            foreach (String configurationFile in HdfHelper.GetFilteredFilesList(_filesArchive.GetFilesList(this.Folder, false)))
            {
                // Attempt to load the configuration into the dictionary using the revision number as key
                if (HdfHelper.TryLoadPersistedObject(_filesArchive, configurationFile, ConfigurationPersistanceManager.Instance, out LantariaConfiguration config))
                {
                    // Check if it's the active config file
                    if (config.Status == ConfigurationStatus.Active)
                    {
                        // If several scanned files are Active, the last one scanned wins; the same
                        // holds for Current.
                        this.ActiveConfigurationRevision = config.Revision;
                    }
                    // Check if it's the current config file
                    else if (config.Status == ConfigurationStatus.Current)
                    {
                        this.CurrentConfigurationRevision = config.Revision;
                    }

                    // Dictionary.Add throws ArgumentException if two files in the folder carry the
                    // same revision.
                    _configurationFileMappingByRevision.Add(config.Revision, new HdfConfigurationFileMapping(config, configurationFile));

                    _logger.Information("Configuration File Mapping: " + configurationFile + " loaded successfully.", Array.Empty<Object>());
                }
                else
                {
                    // A file that cannot be loaded is only logged and stays out of the index.
                    _logger.Warning("Configuration File Mapping: " + configurationFile + " not processed correctly.", Array.Empty<Object>());
                }
            }

            // Only the top-level folder looks for gateway subfolders, so nesting is one level
            // deep.
            if (this.Folder == HdfConfigurationProvider.ConfigurationFilesDirectory)
            {
                foreach (String directory in _filesArchive.GetDirectoriesList(Folder, false))
                {
                    // The nested mapping is built, and its folder scanned, before the name is
                    // checked, so a subfolder whose name is not a GUID is scanned and then
                    // dropped.
                    HdfConfigurationFilesMapping configurationFilesMapping = new HdfConfigurationFilesMapping(_filesArchive, directory);
                    // The last path segment is the subfolder name; for example, "dir/abc" gives
                    // "abc".
                    String name = directory.Split(FOLDER_SEPARATOR).Last();

                    if(Guid.TryParse(name, out Guid guid))
                    { 
                        _gatewayConfigurationFileMappings.Add
                        (
                            new LantariaConfigurationIdentifier(guid, true),
                            configurationFilesMapping
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Any existing entry for the revision is removed first, because Dictionary.Add would throw
        /// on a duplicate key.
        /// </summary>
        private void SetConfiguration(LantariaConfiguration configuration, HdfConfigurationFileMapping configurationFileMapping)
        {
            // Initialize the mapping in the HDF : dictionary mapping
            if (_configurationFileMappingByRevision.ContainsKey(configuration.Revision))
            {
                _configurationFileMappingByRevision.Remove(configuration.Revision);
            }
            _configurationFileMappingByRevision.Add(configuration.Revision, configurationFileMapping);

            // Update Active / Current if needed
            switch (configuration.Status)
            {
                // Setting a new Active revision leaves Current unchanged and the reverse; any
                // other status changes neither.
                case ConfigurationStatus.Active:
                    ActiveConfigurationRevision = configuration.Revision;
                    break;
                case ConfigurationStatus.Current:
                    CurrentConfigurationRevision = configuration.Revision;
                    break;
            }
        }

        #region private static methods

        /// <summary>
        /// For example, revision 12 gives "&lt;configuration directory&gt;/config12.xml".
        /// </summary>
        private static String GetConfigurationFilePath(Int32 revision)
        {
            return $"{HdfConfigurationProvider.ConfigurationFilesDirectory}{FOLDER_SEPARATOR}config{revision.ToString()}.xml";
        }

        private static String GetGatewayConfigurationFilePath(LantariaConfigurationIdentifier configurationIdentifier, Int32 revision)
        {
            // Unlike GetConfigurationFilePath, the path includes the gateway identifier as a
            // subfolder.
            return $"{HdfConfigurationProvider.ConfigurationFilesDirectory}{FOLDER_SEPARATOR}{configurationIdentifier.ConfigurationIdentifier}/config{revision.ToString()}.xml";
        }

        #endregion

        #endregion

        /// <summary>
        /// An unknown gateway yields an empty sequence; otherwise the nested mapping's copied
        /// revision array is returned.
        /// </summary>
        public IEnumerable<Int32> GetGatewayConfigurationRevisions(LantariaConfigurationIdentifier configurationIdentifier)
        {
            if (!_gatewayConfigurationFileMappings.TryGetValue(configurationIdentifier, out var configurationFilesMapping))
            {
                return Enumerable.Empty<Int32>();
            }

            return configurationFilesMapping.Revisions;
        }

        #endregion

        #endregion
    }
}
