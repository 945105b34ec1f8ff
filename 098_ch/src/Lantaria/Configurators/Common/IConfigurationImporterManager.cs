/*
 * Declares the single entry point for importing a configuration node under a target parent; it
 * returns whether the import succeeded and passes the results out.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Common;

namespace Lantaria.Configurators.Common
{
    public interface IConfigurationImporterManager
    {
        bool TryImportConfigurationNode(
            IConfigurationNode configurationNodeToImport, 
            IConfigurationNode targetParent, 
            out IEnumerable<ConfigurationImportResult> configurationImportResults);
    }
}
