using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Common;
using Lantaria.Configurators.Common;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class Mpc4g2MonitoringImporter : IConfigurationNodeImporter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2MonitoringImporter));

        public bool IsApplicable(IConfigurationNode configurationNodeToImport, IConfigurationNode targetConfigurationNode)
        {
            return configurationNodeToImport is Mpc4g2Device && targetConfigurationNode is Mpc4g2Device;
        }

        public void Import(IConfigurationNode configurationNodeToImport, IConfigurationNode targetConfigurationNode, out IEnumerable<ConfigurationImportResult> configurationImportResults)
        {
            if (configurationNodeToImport is not Mpc4g2Device monitoringDevice)
            {
                throw new NotSupportedException($"{nameof(configurationNodeToImport)} should be a {nameof(Mpc4g2Device)}");
            }

            if (targetConfigurationNode is not Mpc4g2Device protectionDevice)
            {
                throw new NotSupportedException($"{nameof(targetConfigurationNode)} should be a {nameof(Mpc4g2Device)}");
            }

            foreach (var monitoringProcessingBlock in monitoringDevice.UserProcessingBlocks.Where(p => p.AssociatedMachineryNode != null).ToList())
            {
                var protectionProcessingBlock = protectionDevice.UserProcessingBlocks.FirstOrDefault(p => p.Id.Equals(monitoringProcessingBlock.Id));
                if (protectionProcessingBlock == null || protectionProcessingBlock.GetType() != monitoringProcessingBlock.GetType())
                {
                    _logger.Debug($"{monitoringProcessingBlock.Name} has no processing of the same type in {protectionDevice.Name}, its monitoring is not imported");
                    continue;
                }

                protectionProcessingBlock.AssociatedMachineryNode = monitoringProcessingBlock.AssociatedMachineryNode;
                if (monitoringProcessingBlock.Monitoring != null)
                {
                    protectionProcessingBlock.Monitoring = monitoringProcessingBlock.Monitoring.CloneUsingDefinitions(protectionDevice, monitoringDevice.Root);
                }
            }

            configurationImportResults = Enumerable.Empty<ConfigurationImportResult>();
        }
    }
}
