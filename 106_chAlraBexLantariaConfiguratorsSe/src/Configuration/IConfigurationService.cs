/*
 * Declares one operation, removing a given configuration node.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration
{
    public interface IConfigurationService
    {
        void RemoveConfigurationNode(IConfigurationNode configurationNode);
    }
}
