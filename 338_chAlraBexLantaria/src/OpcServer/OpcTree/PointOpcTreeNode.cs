/*
 * Represents a machinery point as a generic OPC tree node that reports the Point node type. Its
 * factory creates such a node only when the published view is Machinery and the configuration node
 * is an IPoint. The node constructor itself fixes the Machinery view, so the caller's view is not
 * passed on.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.OpcServer.Configuration;

    /// <inheritdoc/>
    public class PointOpcTreeNode : GenericOpcTreeNode
    {
        #region public properties

        /// <inheritdoc/>
        public override ConfigurationNodeType ConfigurationNodeType
        {
            // Always reports the Point node type, regardless of the configuration node it wraps.
            get { return global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.Point; }
        }

        #endregion public properties

        #region constructors

        /// <inheritdoc/>
        internal PointOpcTreeNode(global::ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode configuration, OpcTreeNode parent)
            : base(configuration, global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Machinery, parent)
        {
        }

        #endregion constructors
    }

    internal class PointOpcTreeNodeFactory : IOpcTreeNodeFactory
    {
        int IOpcTreeNodeFactory.Priority
        {
            // Constant priority reported by this factory.
            get { return 100; }
        }

        bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, global::ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode configurationNode)
        {
            // Both conditions must hold. object.Equals compares the views, so a null View gives
            // false rather than an exception, and the configuration node must also implement
            // IPoint.
            return object.Equals(view.View, global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Machinery) && configurationNode is global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.IPoint;
        }

        OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, global::ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration)
        {
            // The published view and server configuration are not forwarded, because the node
            // needs only the configuration node and its parent.
            return new PointOpcTreeNode(configurationNode, parentNode);
        }
    }
}
