/*
 * Excludes XMX application data when an XMX device's device-type configuration is compared, in any
 * section.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ConfigurationComparison
{
    public class XmxDeviceConfigurationComparisonNodeToIgnoreFactory : IConfigurationComparisonNodeToIgnoreFactory
    {
        public bool IsApplicable(IDevice device, ConfigurationType configurationType, ConfigurationSection section)
        {
            return device is IXmxDevice && configurationType == ConfigurationType.Device;
        }

        public IEnumerable<string> GetPathToIgnore(string documentNamespace)
        {
            // The leading "//" matches an XmxApplicationData element at any depth, so all of them
            // are skipped, not only one under the root.
            return new[]
            {
                "//XmxApplicationData"
            };
        }
    }
}
