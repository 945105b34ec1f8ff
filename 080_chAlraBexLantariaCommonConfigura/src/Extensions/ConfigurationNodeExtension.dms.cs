namespace ch.AlraBex.Lantaria.Common.Configuration.Extensions
{
    public static partial class ConfigurationNodeExtension
    {
        public static string GetStringHierarchy(this IConfigurationNode node, ConfigurationView view, bool excludeRoot)
        {
            return GetStringHierarchy(node, view, HIERARCHY_SEPARATOR, excludeRoot, false, false);
        }
    }
}
