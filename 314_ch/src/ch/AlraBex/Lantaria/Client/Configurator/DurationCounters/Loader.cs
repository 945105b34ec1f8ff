/*
 * Registers the duration-counters package with the configurator. It names the package identifier
 * and gets the content definition by passing this assembly and the file name DurationCounters.xml
 * to the base helper. It registers builders for the three model types: graph node builders, and
 * hierarchical tree builders for the hardware view that wrap each model object in its typed graph
 * node and the matching tree node class. Load runs the base loading first and then registers a
 * configuration hook for entities groups as an instance with the Prism service provider.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.BusinessLogic.DurationCounters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using ch.AlraBex.Lantaria.Configuration.DurationCounters.Hook;
using ch.AlraBex.Lantaria.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters
{
    public class Loader : AbstractLoader
    {
        #region Overrides of AbstractLoader

        public override PackageIdentifier Package => DurationCountersGlobalProvider.PackageId;

        public override XmlDocument GetContentDefinition()
        {
            return GetContentDefinition(Assembly.GetExecutingAssembly(), "DurationCounters.xml");
        }

        public override void RegisterGraphNodeBuilders()
        {
            // One builder per level of the processing block, group and entities group hierarchy,
            // each mapping a model object to its graph node class.
            ConfiguratorGraphFactory.RegisterBuilder<DurationCountersProcessingBlock>(pb => new DurationCountersProcessingBlockGraphNode(pb));
            ConfiguratorGraphFactory.RegisterBuilder<DurationCountersGroup>(g => new DurationCountersGroupGraphNode(g));
            ConfiguratorGraphFactory.RegisterBuilder<DurationCountersEntitiesGroup>(g => new DurationCountersEntitiesGroupGraphNode(g));
        }

        public override void RegisterTreeNodeBuilders()
        {
            // Each builder lambda receives the model object and the tree factory. It fetches the
            // typed graph node for the object and hands the factory on, so the node's constructor
            // can build its own children. The three trailing arguments are null in every
            // registration here.
            ConfiguratorTreeFactory.RegisterHierarchicalBuilder(
                ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<DurationCountersProcessingBlock>((n, f) => new DurationCountersProcessingBlockTreeNode(ConfiguratorGraphFactory.GetNode<DurationCountersProcessingBlock, DurationCountersProcessingBlockGraphNode>(n), f)), null, null, null);
            ConfiguratorTreeFactory.RegisterHierarchicalBuilder(
                ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<DurationCountersGroup>((n, f) => new DurationCountersGroupTreeNode(ConfiguratorGraphFactory.GetNode<DurationCountersGroup, DurationCountersGroupGraphNode>(n), f)), null, null, null);
            ConfiguratorTreeFactory.RegisterHierarchicalBuilder(
                ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<DurationCountersEntitiesGroup>((n, f) => new DurationCountersEntitiesGroupTreeNode(ConfiguratorGraphFactory.GetNode<DurationCountersEntitiesGroup, DurationCountersEntitiesGroupGraphNode>(n), f)), null, null, null);
        }

        [SuppressMessage("Potential Code Quality Issues", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "Loader is planned to have an async version in future")]
        public override void Load()
        {
            // Base loading runs before the hook registration, so the hook is registered only if
            // the base steps finish without throwing.
            base.Load();
            PrismServiceProvider.Instance.RegisterInstance<IConfigurationHook>(new DurationCountersEntitiesGroupConfigurationHook());
        }

        #endregion
    }
}
