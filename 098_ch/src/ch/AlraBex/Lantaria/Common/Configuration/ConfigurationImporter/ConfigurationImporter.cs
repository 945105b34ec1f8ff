/*
 * Imports one configuration into another when both are ICymeDorConfiguration. The source's sensor
 * chains go into the target's catalog first. Then each hardware device is handed to the injected
 * importer manager, to be imported under the target configuration. The import results from every
 * device are gathered into one list and returned through the out parameter. IsApplicable tests the
 * same two types that Import requires, so Import throws NotSupportedException only when that test
 * would fail.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using Lantaria.Configurators.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationImporter
{
    /// <summary>
    /// Defines a <see cref="IConfigurationNodeImporter"/> capable of importing a configuration into another
    /// </summary>
    public class ConfigurationImporter : IConfigurationNodeImporter
    {
        private readonly IConfigurationImporterManager _configurationImporterManager;

        public ConfigurationImporter(IConfigurationImporterManager configurationImporterManager)
        {
            _configurationImporterManager = configurationImporterManager;
        }

        /// <inheritdoc />
        public bool IsApplicable(IConfigurationNode configurationNodeToImport, IConfigurationNode targetParent)
        {
            return configurationNodeToImport is ICymeDorConfiguration && targetParent is ICymeDorConfiguration;
        }

        /// <inheritdoc />
        public void Import(IConfigurationNode configurationNodeToImport, IConfigurationNode targetConfigurationNode, out IEnumerable<ConfigurationImportResult> configurationImportResults)
        {
            // The source is checked first, so a call where both arguments have the wrong type
            // reports the source error.
            if (!(configurationNodeToImport is ICymeDorConfiguration sourceConfiguration))
            {
                throw new NotSupportedException(Errors.UnsupportedConfigurationNodeExceptionMessage);
            }

            if (!(targetConfigurationNode is ICymeDorConfiguration targetConfiguration))
            {
                throw new NotSupportedException(Errors.ConfigServicesAndInternalNodesCannotBeTargetedForConfigImport);
            }

            var validationResults = new List<ConfigurationImportResult>();

            // Import sensor chains
            targetConfiguration.SensorChainCatalog.ImportSensorChains(sourceConfiguration.SensorChainCatalog.SensorChains);

            // Import devices
            foreach (HardwareDevice hardwareDeviceToImport in sourceConfiguration.HardwareDevices)
            {
                // A device that cannot be imported is logged by name, and the loop moves on to the
                // next device instead of ending the import.
                if (!(_configurationImporterManager.TryImportConfigurationNode(
                          hardwareDeviceToImport,
                          targetConfiguration, out IEnumerable<ConfigurationImportResult> importResults)))
                {
                    _logger.Error(Logs.ExceptionHardwareDeviceCannotBeImported, hardwareDeviceToImport.Name);
                }
                validationResults.AddRange(importResults);
            }
            // The list keeps the results in device order, and it is empty rather than null when
            // the source has no devices.
            configurationImportResults = validationResults;
        }

        /// <summary>
        /// This static logger is built from the method info of the type's static initializer, so
        /// every instance shares it.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod());
    }
}
