/*
 * Tree node for a single scalar data entity in the hardware view, placed under a processing block
 * node and shown in the gallery.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    /// <summary>
    /// Represents the tree node for <see cref="ScalarDataEntity"/>.
    /// </summary>
    internal class ScalarDataEntityTreeNode : HierarchicalTreeNode<ScalarDataEntityGraphNode, ScalarDataEntity ,ProcessingBlockTreeNode>
    {
        #region Properties

        public override bool IsVisibleInGallery => true;

        #endregion

        /// <summary>
        /// All setup is done by the base class with the Hardware view.
        /// </summary>
        public ScalarDataEntityTreeNode(ScalarDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        /// <summary>
        /// Gets the pane types attached to the tree node.
        /// </summary>
        /// <returns></returns>
        protected override Type[] GetPaneTypes()
        {
            // Selecting this node opens the scalar data entity pane and no other pane.
            return new[] {typeof(ScalarDataEntityPane)};
        }
    }
}
