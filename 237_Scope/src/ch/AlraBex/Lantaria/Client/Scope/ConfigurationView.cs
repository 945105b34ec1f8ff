using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public static class ConfigurationView
    {
        public static IEnumerable<ConfigurationTreeNode> CreateConfigurationTree(LantariaConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            var treeNodes = new List<ConfigurationTreeNode>();
            foreach (var device in configuration.HardwareDevices)
            {
                IConfigurationViewBuilder builder;
                if (ConfigurationViewProvider.TryGetBuilder(device, out builder))
                {
                    treeNodes.AddRange(builder.CreateConfigurationTree(device));
                }
            }

            return treeNodes;
        }
    }
}
