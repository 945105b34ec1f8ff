/*
 * Lists XML paths that are skipped when an XMX device's backup configuration is compared. Only XMX
 * devices and backup comparisons are matched, in any section. The paths exclude the readback
 * configuration elements.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Readback;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ConfigurationComparison
{
    public class XmxAllConfigurationComparisonNodeToIgnoreFactory : IConfigurationComparisonNodeToIgnoreFactory
    {
        public bool IsApplicable(IDevice device, ConfigurationType configurationType, ConfigurationSection section)
        {
            // The section argument is ignored, so every section of an XMX backup is covered.
            return device is IXmxDevice && configurationType == ConfigurationType.Backup;
        }

        public IEnumerable<string> GetPathToIgnore(string documentNamespace)
        {
            // The first path uses the persisted type name as a plain element name; the second uses
            // local-name(), so it matches that element whatever namespace or prefix it carries.
            return new[]
            {
                $"//{Vm600DeviceReadbackConfiguration.PersistanceDefinition.Type}/ReadbackConfiguration",
                "//*[local-name()='Vm600MonitoringModuleReadbackConfiguration']/ReadbackConfiguration"
            };
        }
    }
}
