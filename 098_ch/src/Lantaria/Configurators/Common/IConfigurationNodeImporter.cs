/*
 * Defines one importer for configuration nodes: callers check IsApplicable for a node and target
 * pair, then call Import, which passes its results out through an out parameter.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Common;

namespace Lantaria.Configurators.Common
{
    public interface IConfigurationNodeImporter
    {
        bool IsApplicable(IConfigurationNode configurationNodeToImport, IConfigurationNode targetConfigurationNode);
        void Import(IConfigurationNode configurationNodeToImport, IConfigurationNode targetConfigurationNode, out IEnumerable<ConfigurationImportResult> configurationImportResults);

    }
}
