namespace ch.AlraBex.Lantaria.Common.Configuration.Extensions
{
    public static partial class ConfigurationNodeExtension
    {
        public static string GetStringHierarchy(this IConfigurationNode node, ConfigurationView view, ConfigurationStringHierarchy options)
        {
            if (options == ConfigurationStringHierarchy.MachineryOnlyIfUsed)
            {
                return GetStringHierarchy(node, view, HIERARCHY_SEPARATOR, false, false, false, null, false, out _, null, ConfigurationView.Machinery);
            }
            return GetStringHierarchy(node, view);
        }
    }
}
