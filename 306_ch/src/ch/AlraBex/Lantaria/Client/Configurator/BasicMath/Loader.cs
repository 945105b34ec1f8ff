using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.BasicMath;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath
{
    /// <summary>
    /// Loader for the BasicMath package.
    /// </summary>
    public class Loader : AbstractLoader
    {
        #region Properties

        /// <summary>
        /// Gets the package dedicated to the provided <see cref="ILoader"/> instance.
        /// </summary>
        public override PackageIdentifier Package => GlobalProvider.PackageId;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the content definition.
        /// </summary>
        /// <returns></returns>
        public override XmlDocument GetContentDefinition()
        {
            // This package supplies no content definition document.
            return null;
        }

        /// <summary>
        /// Method to register the graph node builder specific to the package.
        /// </summary>
        public override void RegisterGraphNodeBuilders()
        {
            // Graph node builders are keyed by configuration type, so each processing block and
            // scalar entity maps to its own graph node wrapper.
            ConfiguratorGraphFactory.RegisterBuilder<ProcessingBlock>(pb => new ServerProcessingBlockGraphNode(pb));
            ConfiguratorGraphFactory.RegisterBuilder<ScalarDataEntity>(pb => new ScalarDataEntityGraphNode(pb));
        }

        /// <summary>
        /// Method to register the tree node builders specific to the package. 
        /// </summary>
        public override void RegisterTreeNodeBuilders()
        {
            // Processing blocks appear in the hardware view; each tree node wraps the same graph
            // node instance that the graph factory hands out for that block.
            ConfiguratorTreeFactory.RegisterHierarchicalBuilder<ProcessingBlock>(ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<ProcessingBlock>((n, f) => new ProcessingBlockTreeNode(ConfiguratorGraphFactory.GetNode<ProcessingBlock, ServerProcessingBlockGraphNode>(n), f)), null, null, null); 
        }

        #endregion Methods
    }
}
