/*
 * Serves a configuration stored in a local XML file through the ConfigurationSource contract, and
 * checks logins against the local-host access rights supplier. Open and GetVersionInfo accept only
 * the Active and Current statuses, which both map to the same file. Both statuses deserialize the
 * whole file with conversion and error correction turned on. Save stamps the root node with the
 * current UTC time, writes it back, and turns I/O and permission failures into an
 * ApplicationException that names the file. Activation, analysis parameters, history and revert
 * are not available and throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    public class FileConfigurationSource : ConfigurationSource
    {
        /// <summary>
        /// Shared by all instances and used only to record save failures before they are rethrown.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FileConfigurationSource));

        public override SourceType SourceType
        {
            get
            {
                return SourceType.XmlFile;
            }
        }

        public override string Name
        {
            get
            {
                return FileName;
            }
        }

        /// <summary>
        /// Set once by the constructor; every Open and Save reads and writes this path, so each
        /// instance is bound to one file.
        /// </summary>
        public string FileName { get; }

        public override bool CanActivate
        {
            get
            {
                return false;
            }
        }

        public override bool SupportAnalysisParameters
        {
            get
            {
                return false;
            }
        }

        public override bool ProvidesConfigurationHistory
        {
            get
            {
                return false;
            }
        }

        public override TimeZoneInfo TimeZoneInfo
        {
            get
            {
                // Callers must handle a null time zone for this source.
                return null;
            }
        }

        public FileConfigurationSource(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// A file holds only one configuration, so Active and Current give the same content, and
        /// each call reads the file again instead of sharing a cached node.
        /// </summary>
        public override IConfigurationRootNode Open(ConfigurationStatus status)
        {
            switch (status)
            {
                case ConfigurationStatus.Active:
                case ConfigurationStatus.Current:
                    return Open(true, true);

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Opens and deserializes the whole file just to read its revision and last modification;
        /// returns None when the file does not yield an LantariaConfiguration.
        /// </summary>
        public override LantariaConfigurationVersionInfo GetVersionInfo(ConfigurationStatus status)
        {
            switch (status)
            {
                case ConfigurationStatus.Active:
                case ConfigurationStatus.Current:
                    if (Open(true, true) is LantariaConfiguration config)
                    {
                        return new LantariaConfigurationVersionInfo(config.Revision, config.LastModification);
                    }
                    return LantariaConfigurationVersionInfo.None;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// This public overload lets callers choose whether older content is converted and errors
        /// are corrected, while the status-based members always pass true for both.
        /// </summary>
        public IConfigurationRootNode Open(bool convertIfOlder, bool correctIfErrors)
        {
            var config = SerializationHelper.DeserializeFromFile<IConfigurationRootNode>(FileName, convertIfOlder, correctIfErrors, out var wasConverted);

            if (config != null)
            {
                (config as LantariaConfiguration)?.UpdateStaticFields();

                if (wasConverted)
                {
                    // Sets the shared change flag when the deserializer reports a conversion, so
                    // the converted content, not yet written to disk, counts as a change.
                    Utils.Helper.HasChanges = true;
                }
            }
            // A null result from the deserializer passes through to the caller unchanged.
            return config;
        }

        /// <summary>
        /// Nothing stays open between calls, because each Open and Save accesses the file on its
        /// own.
        /// </summary>
        public override void Close() { }

        public override void Save(IConfigurationRootNode config)
        {
            try
            {
                // A null config is ignored without error and nothing is written.
                if (config != null)
                {
                    // The timestamp is set on the caller's node before serializing, so it has
                    // already changed even if the write then fails.
                    config.LastModification = DateTime.UtcNow;
                    SerializationHelper.SerializeToFile(config, FileName);
                }
            }
            catch (IOException ex)
            {
                _logger.Error(ex, MethodBase.GetCurrentMethod().Name);
                // The original exception is only logged and is not attached, so callers see just
                // the localized message formatted with the file name.
                throw new ApplicationException(string.Format(Resources.ErrorMessage_Save, FileName));
            }
            catch (UnauthorizedAccessException ex)
            {
                _logger.Error(ex, MethodBase.GetCurrentMethod().Name);
                throw new ApplicationException(string.Format(Resources.ErrorMessage_Save, FileName));
            }
        }

        public override void ActivateCurrent()
        {
            throw new NotSupportedException();
        }

        public override bool IsValidLogin(string userName, string password, out LantariaPrincipal principal)
        {
            // Logins are checked locally and do not depend on the file content.
            return LocalHostAccessRightsSupplier.Instance.ValidateAccess(userName, password, out principal);
        }

        public override LantariaPrincipal LogOut()
        {
            return LocalHostAccessRightsSupplier.Instance.LogOut();
        }

        public override IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<ConfigurationInformation> GetConfigurationsHistory()
        {
            throw new NotSupportedException();
        }

        public override void RevertToActiveConfiguration()
        {
            throw new NotSupportedException();
        }
    }
}
