/*
 * Lists protection-related XML paths that are skipped when the parameter section of a backup is
 * compared for any VM600 card, not only XMX devices.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ConfigurationComparison
{
    public class XmxProtectionConfigurationComparisonNodeToIgnoreFactory : IConfigurationComparisonNodeToIgnoreFactory
    {
        public bool IsApplicable(IDevice device, ConfigurationType configurationType, ConfigurationSection section)
        {
            // All three conditions must hold; for example a Device-type comparison, or a Backup
            // comparison of any other section, is not affected.
            return device is IVm600Card && configurationType == ConfigurationType.Backup && section == ConfigurationSection.Parameter;
        }

        public IEnumerable<string> GetPathToIgnore(string documentNamespace)
        {
            // XPath matches whole element names, so "//Protection" does not match Protections or
            // ProtectionOverview; each of those names needs its own entry.
            return new[]
            {
                $"//{XmvDevice.PersistanceDefinition.Type}/Protection",
                $"//{XmvsDevice.PersistanceDefinition.Type}/Protection",
                "//Protection",
                "//Protections",
                "//ProtectionOverview",
                "//ProtectionOverviewGeneral",
            };
        }
    }
}
