/*
 * Reads Lantaria configurations stored as files in an archive, using a files mapping to turn
 * revisions and gateway identifiers into file paths and metadata. Main configurations are loaded
 * on demand and cached by revision under a lock. The active one is also kept in its own field and
 * reloaded when the mapping reports a newer active revision. Gateway configurations are read from
 * the archive on every call, without caching. Each successful archive load may rewrite the file
 * and raises ConfigurationLoaded, and each write reported by the paired writer empties the cache
 * so that later reads go back to the archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Engine;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdConfigurationReader : IHdConfigurationReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Configuration");

        ///<summary>
        /// All configurations are kept here, Key is the Revision, even if less revisions than configurations exist in the file
        /// Copies can exist, e.g. when the configuration was often just touched (meaning its revision does not change between writes)
        /// </summary>
        private readonly Dictionary<int, LantariaConfiguration> _configurations = new Dictionary<int, LantariaConfiguration>();
        /// <summary>
        /// Guards every read, add and clear of _configurations, including the clear done from the
        /// writer's event handler.
        /// </summary>
        private readonly object _configurationsLock = new object();

        /// <summary>
        /// Last configuration returned by GetActiveConfiguration. GetConfiguration returns it
        /// directly for a matching revision without touching the cache, and clearing the cache does
        /// not reset it.
        /// </summary>
        private LantariaConfiguration _activeConfiguration;

        private readonly IFilesArchive _filesArchive;

        private readonly IHdConfigurationFilesMapping _configurationFilesMapping;
        private readonly HdConfigurationWriter _hdConfigurationWriter;
        /// <summary>
        /// Called on every GetConfiguration that finds a file mapping, before the cache lookup, to
        /// supply the identifier reported with ConfigurationLoaded.
        /// </summary>
        private readonly Func<LantariaConfigurationIdentifier> _configurationIdentifierGetter;


        public event EventHandler<ConfigurationLoadedEventArgs> ConfigurationLoaded;

        protected HdConfigurationReader(Func<LantariaConfigurationIdentifier> configurationIdentifierGetter,
            IFilesArchive filesArchive, IHdConfigurationFilesMapping configurationFilesMapping, HdConfigurationWriter hdConfigurationWriter)
        {
            _configurationIdentifierGetter = configurationIdentifierGetter;
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _configurationFilesMapping = configurationFilesMapping ?? throw new ArgumentNullException(nameof(configurationFilesMapping));
            _hdConfigurationWriter = hdConfigurationWriter;
            // The subscription ties this reader's cache to the writer, so every successful write
            // empties it; Dispose removes the subscription.
            _hdConfigurationWriter.ConfigurationWritten += OnWriterConfigurationWritten;
        }

        /// <summary>
        /// Loads a configuration from any stream. The stream is disposed in every case, and any
        /// exception from loading is swallowed and reported as false with a null configuration.
        /// </summary>
        public static bool TryReadConfiguration(Stream configurationStream, out LantariaConfiguration configuration)
        {
            try
            {
                configuration = ConfigurationPersistanceManager.Instance.Load<LantariaConfiguration>(configurationStream, out _);
                return true;
            }
            catch
            {
                configuration = null;
                return false;
            }
            finally
            {
                configurationStream.Dispose();
            }
        }

        public LantariaConfiguration GetCurrentConfiguration()
        {
            // Because the mapping is checked first, an unmapped current revision yields null even
            // when the held active configuration carries that revision.
            if (TryGetCurrentConfigurationInformation(out _) == false)
            {
                return null;
            }
            return GetConfiguration(_configurationFilesMapping.CurrentConfigurationRevision);
        }

        public bool TryGetCurrentConfigurationInformation(out ConfigurationInformation configurationInformation)
        {
            return TryGetConfigurationInformation(_configurationFilesMapping.CurrentConfigurationRevision, out configurationInformation);
        }

        public LantariaConfiguration GetActiveConfiguration()
        {
            if (TryGetActiveConfigurationInformation(out var configurationInformation))
            {
                // Reloads only when nothing is held yet or the mapping's active revision is
                // higher. For example, with revision 3 held and the mapping at 5, revision 5 is
                // loaded; at 3 or lower the held object is kept. A failed load sets it to null.
                // With no active mapping entry, the previous value, possibly null, is returned.
                if (_activeConfiguration == null || configurationInformation.Revision > _activeConfiguration.Revision)
                {
                    _activeConfiguration = GetConfiguration(_configurationFilesMapping.ActiveConfigurationRevision);
                }
            }

            return _activeConfiguration;
        }

        public bool TryGetActiveConfigurationInformation(out ConfigurationInformation configurationInformation)
        {
            return TryGetConfigurationInformation(_configurationFilesMapping.ActiveConfigurationRevision, out configurationInformation);
        }

        public LantariaConfiguration GetConfiguration(int revision)
        {
            // The active configuration is checked first, so it is still returned after a write has
            // cleared the cache.
            if (_activeConfiguration != null && revision == _activeConfiguration.Revision)
            {
                return _activeConfiguration;
            }

            if (_configurationFilesMapping.TryGetConfigurationFileMapping(revision, out var configurationFileMapping) == false)
            {
                return null;
            }

            var configurationIdentifier = _configurationIdentifierGetter();

            lock (_configurationsLock)
            {
                // A cache hit costs no file access and raises no ConfigurationLoaded event.
                if (_configurations.TryGetValue(revision, out var result))
                {
                    return result;
                }

                // Only successful loads are cached, so a failing revision is tried again on the
                // next call. Loading runs inside the lock, so callers asking for other revisions
                // wait until it finishes.
                if (TryLoadConfiguration(configurationFileMapping.FilePath, configurationIdentifier, out result))
                {
                    _configurations.Add(revision, result);
                    return result;
                }
            }

            return null;
        }


        public IEnumerable<int> GetRevisions()
        {
            return _configurationFilesMapping.Revisions;
        }

        public IEnumerable<LantariaConfiguration> GetConfigurations()
        {
            // This is lazy, so each enumeration calls GetConfiguration again for every revision,
            // and revisions that fail to load show up as null entries.
            return _configurationFilesMapping.Revisions.Select(GetConfiguration);
        }

        public IEnumerable<int> GetGatewayConfigurationRevisions(LantariaConfigurationIdentifier configurationIdentifier)
        {
            return _configurationFilesMapping.GetGatewayConfigurationRevisions(configurationIdentifier);
        }

        public IEnumerable<LantariaConfigurationIdentifier> GetGateways()
        {
            return _configurationFilesMapping.Gateways;
        }

        public bool TryGetActiveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration)
        {
            configuration = null;

            if (_configurationFilesMapping.TryGetLastGatewayConfigurationFileMapping(configurationIdentifier, out var gatewayFileMapping))
            {
                // Gateway loads bypass the revision cache and read the archive every time.
                return TryLoadConfiguration(gatewayFileMapping.FilePath, configurationIdentifier, out configuration);
            }

            return false;
        }

        public bool TryGetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out LantariaConfiguration configuration)
        {
            configuration = null;

            if (_configurationFilesMapping.TryGetGatewayConfigurationFileMapping(configurationIdentifier, revision, out var gatewayFileMapping))
            {
                return TryLoadConfiguration(gatewayFileMapping.FilePath, configurationIdentifier, out configuration);
            }

            return false;
        }

        public IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations()
        {
            var configurations = new List<LantariaConfigurationContainer>();

            // Gateways with no last mapping, or whose file fails to load, are left out, so the
            // result can be shorter than Gateways.
            foreach (var gatewayConfiguration in _configurationFilesMapping.Gateways)
            {
                if (_configurationFilesMapping.TryGetLastGatewayConfigurationFileMapping(gatewayConfiguration, out var gatewayFileMapping)
                    && TryLoadConfiguration(gatewayFileMapping.FilePath, gatewayConfiguration, out var gatewaySystemConfiguration))
                {
                    configurations.Add(new LantariaConfigurationContainer(gatewayConfiguration, gatewaySystemConfiguration));
                }
            }

            return configurations;
        }
        public IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers)
        {
            var configurations = new List<LantariaConfigurationContainer>();

            // Works like the overload above but over the given identifiers; unknown or unreadable
            // ones are skipped.
            foreach (var gatewayConfiguration in configurationIdentifiers)
            {
                if (TryGetActiveGatewayConfiguration(gatewayConfiguration, out var gatewaySystemConfiguration))
                {
                    configurations.Add(new LantariaConfigurationContainer(gatewayConfiguration, gatewaySystemConfiguration));
                }
            }
            return configurations;
        }

        public bool TryGetConfigurationInformation(int revision, out ConfigurationInformation configurationInformation)
        {
            if (_configurationFilesMapping.TryGetConfigurationFileMapping(revision, out var configurationFileMapping) == false)
            {
                configurationInformation = null;
                return false;
            }

            // Built from mapping metadata only; the configuration file itself is not opened.
            configurationInformation = new ConfigurationInformation(
                configurationFileMapping.Id,
                configurationFileMapping.Revision,
                configurationFileMapping.ActivationDate,
                configurationFileMapping.DeactivationDate,
                configurationFileMapping.LastModificaton,
                configurationFileMapping.Status);

            return true;
        }

        public void Dispose()
        {
            // After this, writes no longer clear this reader's cache.
            _hdConfigurationWriter.ConfigurationWritten -= OnWriterConfigurationWritten;
        }


        private bool TryLoadConfiguration(string filePath, LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration)
        {

            // A file that can't be opened yields false with no log entry and no event.
            if (_filesArchive.TryOpenFile(filePath, out var fileStream, out _, true) == false)
            {
                configuration = null;
                return false;
            }

            bool isLoaded;
            try
            {
                // Load failures are logged and turned into false, and the stream is disposed
                // before any rewrite takes place.
                configuration = ConfigurationPersistanceManager.Instance.Load<LantariaConfiguration>(fileStream, out isLoaded);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                configuration = null;
                return false;
            }
            finally
            {
                fileStream.Dispose();
            }

            // The rewrite needs a fresh stream because the read stream is already disposed. A
            // failed rewrite is only logged, and the load still counts as a success.
            if (isLoaded && _filesArchive.FileAccess != FileAccess.Read)
            { // If the config is up to date and not in ReadOnly-Mode, we attempt to update it in the archive

                try
                {
                    using SmallBlockMemoryStream outputStream = new SmallBlockMemoryStream();

                    ConfigurationPersistanceManager.Instance.Save<LantariaConfiguration>(outputStream, configuration, true);

                    _filesArchive.SetFile(filePath, outputStream);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Failed to update configuration file in archive");
                }
            }

            // Raised for every archive load, gateway loads included, but never for cache hits.
            NotifyConfigurationLoaded(configuration, configurationIdentifier);
            return true;
        }

        private void NotifyConfigurationLoaded(LantariaConfiguration configuration, LantariaConfigurationIdentifier configurationIdentifier)
        {
            ConfigurationLoaded?.Invoke(this, new ConfigurationLoadedEventArgs(configuration, configurationIdentifier));
        }


        private void OnWriterConfigurationWritten(object sender, ConfigurationWrittenEventArgs e)
        {
            lock (_configurationsLock)
            {
                // Only the revision cache is cleared. _activeConfiguration stays until
                // GetActiveConfiguration sees a higher active revision in the mapping.
                _configurations.Clear(); // As the configuration file may have been updated we need to empty our cache

            }
        }

    }
}
