/*
 * Writes and removes Lantaria configurations in a files archive and keeps the configuration files
 * mapping in step. A write first records the configuration in the mapping, saves the mapping, then
 * serializes the configuration to the file path the mapping assigned. Failures while saving or
 * writing the file are logged and swallowed. ConfigurationWritten is raised only after a write
 * fully succeeds, and the reader relies on it to drop its cache. Removals update and save the
 * mapping before deleting the file, and they raise no event.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdConfigurationWriter : IHdConfigurationWriter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Configuration");

        private readonly IFilesArchive _filesArchive;

        private readonly IHdConfigurationFilesMapping _configurationFilesMapping;

        public event EventHandler<ConfigurationWrittenEventArgs> ConfigurationWritten;

        /// <param name="filesArchive">Must not be <see langword="null"/></param>
        /// <param name="configurationFilesMapping">Must not be <see langword="null"/></param>
        protected HdConfigurationWriter(IFilesArchive filesArchive, IHdConfigurationFilesMapping configurationFilesMapping)
        {
            _filesArchive = filesArchive;
            _configurationFilesMapping = configurationFilesMapping;
        }

        public void WriteConfiguration(LantariaConfiguration configuration)
        {
            // SetConfiguration runs outside the try, so an exception from it reaches the caller,
            // while failures after it are only logged.
            var configurationFileMapping = _configurationFilesMapping.SetConfiguration(configuration);
            try
            {
                // The mapping is saved before the file is written, so if the file write fails, the
                // saved mapping already holds the new entry.
                _configurationFilesMapping.SaveModifications();
                SaveConfigurationToDisk(_filesArchive, configuration, configurationFileMapping.FilePath);
            }
            catch (Exception ex)
            {
                // pas d'exception si l'écriture du fichier de configuration ne se passe pas bien
                // ceci afin de ne pas perturber le fonctionnement du processus.
                _logger.Error(ex);
                return;
            }

            // Reached only when both saves succeeded; subscribers such as the reader clear their
            // cached configurations here.
            NotifyConfigurationWritten(configuration);
        }

        public void DeleteConfiguration(int revision)
        {
            // Revisions with no mapping entry are ignored without logging.
            if (_configurationFilesMapping.TryGetConfigurationFileMapping(revision, out var fileInformation))
            {
                try
                {
                    _configurationFilesMapping.RemoveConfiguration(revision);
                    _configurationFilesMapping.SaveModifications();
                    // No ConfigurationWritten is raised for a deletion, so readers keep any cached
                    // copy of this revision.
                    RemoveConfigurationFromDisk(_filesArchive, fileInformation.FilePath);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        public void WriteGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier,
            LantariaConfiguration configuration)
        {
            var configurationFileMapping = _configurationFilesMapping.SetGatewayConfiguration(configurationIdentifier, configuration);
            try
            {
                _configurationFilesMapping.SaveModifications();
                SaveConfigurationToDisk(_filesArchive, configuration, configurationFileMapping.FilePath);
            }
            catch (Exception ex)
            {
                // pas d'exception si l'écriture du fichier de configuration ne se passe pas bien
                // ceci afin de ne pas perturber le fonctionnement du processus.
                _logger.Error(ex);
                return;
            }

            NotifyConfigurationWritten(configuration, configurationIdentifier);
        }

        public bool TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision)
        {
            // Returns true only when the mapping reports the entry removed and both the mapping
            // save and the file deletion succeed. Otherwise it returns false, with any exception
            // logged.
            if (_configurationFilesMapping.TryRemoveGatewayConfiguration(configurationIdentifier, revision, out var fileInformation))
            {
                try
                {

                    _configurationFilesMapping.SaveModifications();
                    RemoveConfigurationFromDisk(_filesArchive, fileInformation.FilePath);

                    return true;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Virtual, so a subclass can change how a configuration is stored. The default serializes
        /// into a memory stream and hands that stream to the archive under filePath.
        /// </summary>
        protected virtual void SaveConfigurationToDisk(IFilesArchive filesArchive, LantariaConfiguration configuration, string filePath)
        {
            using (var alObj = new SmallBlockMemoryStream())
            {
                ConfigurationPersistanceManager.Instance.Save<LantariaConfiguration>(alObj, configuration, true);
                filesArchive.SetFile(filePath, alObj);
            }
        }

        /// <summary>
        /// The default removal deletes the file from the archive; subclasses can override it.
        /// </summary>
        protected virtual void RemoveConfigurationFromDisk(IFilesArchive filesArchive, string filePath)
        {
            filesArchive.RemoveFile(filePath);
        }

        /// <summary>
        /// configurationIdentifier is null for main configurations and set for gateway
        /// configurations.
        /// </summary>
        private void NotifyConfigurationWritten(LantariaConfiguration configuration, LantariaConfigurationIdentifier configurationIdentifier = null)
        {
            ConfigurationWritten?.Invoke(this, new ConfigurationWrittenEventArgs(configuration, configurationIdentifier));
        }
    }
}
