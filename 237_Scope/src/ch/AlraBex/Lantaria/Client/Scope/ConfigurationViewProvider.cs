using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public static class ConfigurationViewProvider
    {
        private static readonly Dictionary<Type, IConfigurationViewBuilder> m_builders = new Dictionary<Type, IConfigurationViewBuilder>();

        public static void Register<T>(IConfigurationViewBuilder builder) where T : IConfigurationNode
        {
            m_builders.Add(typeof(T), builder);
        }

        public static bool TryGetBuilder(IConfigurationNode configurationNode, out IConfigurationViewBuilder builder)
        {
            return m_builders.TryGetValue(configurationNode.GetType(), out builder);
        }
    }
}
