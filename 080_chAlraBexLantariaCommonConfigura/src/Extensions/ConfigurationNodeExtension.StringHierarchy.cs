namespace ch.AlraBex.Lantaria.Common.Configuration.Extensions
{
    public static partial class ConfigurationNodeExtension
    {
        public static string GetStringHierarchy(this IConfigurationNode node, ConfigurationView view)
        {
            return GetStringHierarchy(node, view, HIERARCHY_SEPARATOR, false, false, false);
        }
    }
}
