using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public interface IConfigurationViewBuilder
    {
        IEnumerable<ConfigurationTreeNode> CreateConfigurationTree(IConfigurationNode configurationNode);
    }
}
