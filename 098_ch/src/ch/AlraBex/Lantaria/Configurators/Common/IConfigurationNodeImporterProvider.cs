/*
 * Declares a registry of node importers: importers are registered with it, and it returns one for
 * a given node to import and target parent.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using Lantaria.Configurators.Common;

namespace ch.AlraBex.Lantaria.Configurators.Common
{
    public interface IConfigurationNodeImporterProvider
    {
        IConfigurationNodeImporter GetConfigurationNodeImporter(IConfigurationNode configurationNodeToImport, IConfigurationNode targetParent);

        void RegisterConfigurationNodeImporter(IConfigurationNodeImporter configurationNodeImporter);
    }
}
