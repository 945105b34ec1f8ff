/*
 * Builds the OPC subtree for a phasor data entity: a generic node with amplitude, phase and
 * frequency measurement nodes beneath it, all created from the same configuration node. A factory
 * selects this node for any phasor data entity.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.OpcServer.Configuration;

    /// <inheritdoc/>
	public class PhasorOpcTreeNode : GenericOpcTreeNode
    {
        #region constructors

        /// <inheritdoc/>
        public PhasorOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
            : base(configuration, view, parent)
        {
            // Each child gets this node as its parent along with the same configuration, view and
            // server configuration, and the constructor keeps no reference to them.
            new AmplitudeOpcTreeNode(configuration, view, this, opcServerConfiguration);
            new PhaseOpcTreeNode(configuration, view, this, opcServerConfiguration);
            new FrequencyOpcTreeNode(configuration, view, this, opcServerConfiguration);
        }

        #endregion constructors
    }

    internal class PhasorOpcTreeNodeFactory : IOpcTreeNodeFactory
    {
        int IOpcTreeNodeFactory.Priority
        {
            // Constant priority reported by this factory.
            get { return 190; }
        }

        bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode)
        {
            // Matches any IPhasorDataEntity, whatever the published view.
            return configurationNode is ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IPhasorDataEntity;
        }

        OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration)
        {
            // Passes view.View, the configuration view taken from the published view, on to the
            // node.
            return new PhasorOpcTreeNode(configurationNode, view.View, parentNode, opcServerConfiguration);
        }
    }
}
