/*
 * Defines three configuration node types for the duration-counter package, each built from a name
 * and an array of existing node types from ConfigurationNodeTypeProvider. The static constructor
 * registers a resource manager, keyed by the class name, with the resource helper; it runs, after
 * the field initializers, on the first access to any member of the class.
 */
namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using Properties = ch.AlraBex.Lantaria.DurationCounters.Properties;

    public static class DurationCountersConfigurationNodeTypeProvider
    {
        /// <summary>
        /// Related to two existing types at once, the generic processing block and the point type.
        /// </summary>
        public static readonly ConfigurationNodeType DurationCountersProcessingBlock =
            new ConfigurationNodeType("DurationCountersProcessingBlock", new ConfigurationNodeType[] { ConfigurationNodeTypeProvider.ProcessingBlock, ConfigurationNodeTypeProvider.Point });

        public static readonly ConfigurationNodeType DurationCountersGroup =
            new ConfigurationNodeType("DurationCountersGroup", new ConfigurationNodeType[] { ConfigurationNodeTypeProvider.Processing });

        public static readonly ConfigurationNodeType DurationCountersEntitiesGroup =
            new ConfigurationNodeType("DurationCountersEntitiesGroup", new ConfigurationNodeType[] { ConfigurationNodeTypeProvider.Extraction });

        static DurationCountersConfigurationNodeTypeProvider()
        {
            Resources.LantariaResourceHelper.RegisterResourceProvider("DurationCountersConfigurationNodeTypeProvider", new System.Resources.ResourceManager(typeof(DurationCountersConfigurationNodeTypeProvider)));
        }

        /// <summary>
        /// The empty body means a call only forces the static field initializers and the resource
        /// registration to run.
        /// </summary>
        internal static void Register()
        {

        }
    }
}
