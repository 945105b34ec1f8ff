/*
 * Marks three child paths of a DMS module's configuration document to be skipped when
 * configurations are compared; it applies to any device implementing IDmsModule, whatever the
 * configuration type or section.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Configuration.Comparison
{
    public class DmsConfigurationComparisonNodeToIgnoreFactory : IConfigurationComparisonNodeToIgnoreFactory
    {
        public bool IsApplicable(IDevice device, ConfigurationType configurationType, ConfigurationSection section)
        {
            return device is IDmsModule;
        }

        public IEnumerable<string> GetPathToIgnore(string documentNamespace)
        {
            // Each path is rooted at the given document namespace, so a namespace "ns" yields
            // "/ns/SpectralCompressionFactor" first; the paths are produced lazily, one per
            // enumeration step.
            yield return $"/{documentNamespace}/SpectralCompressionFactor";
            yield return $"/{documentNamespace}/OutputCharacteristics";
            yield return $"/{documentNamespace}/ProcessingBlocks";
        }
    }
}
