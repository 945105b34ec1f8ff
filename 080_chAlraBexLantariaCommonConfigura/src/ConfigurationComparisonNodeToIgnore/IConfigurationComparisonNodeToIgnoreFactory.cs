/*
 * Supplies paths to ignore: IsApplicable tests a device, a configuration type and a section, and
 * GetPathToIgnore yields path strings for a given document namespace.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;

public interface IConfigurationComparisonNodeToIgnoreFactory
{
    bool IsApplicable(IDevice device, ConfigurationType configurationType, ConfigurationSection section);
    IEnumerable<string> GetPathToIgnore(string documentNamespace);
}
