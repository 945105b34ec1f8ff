using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.LogicalTree.Xtran
{
    /// <summary>
    /// Provides the tree node for the dms xtran module output channels.
    /// </summary>
    internal class DmsXtranAnalogOutputTreeNode : HierarchicalTreeNode<DmsXtranAnalogOutputGraphNode, DmsXtranAnalogOutput, DmsXtranOutputsTreeNode>
    {
        #region ConfiguratorTreeNode<TConfiguratorGraphNode,TConfigurationObject,TParentNode> Members

        /// <summary>
        /// Gets the sort index which is used when nodes are set in a sorted order.
        /// </summary>
        public override int SortIndex
        {
            // A fixed index of 2 places the analog output at the same position among the output
            // nodes whenever they are sorted.
            get { return 2; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranAnalogOutputTreeNode" /> class.
        /// </summary>
        /// <param name="graphNode">The graph node.</param>
        /// <param name="factory">The factory.</param>
        public DmsXtranAnalogOutputTreeNode(DmsXtranAnalogOutputGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        #endregion

        #region HierarchicalTreeNode<DmsXtranAnalogOutputGraphNode,DmsXtranAnalogOutput,DmsXtranOutputsTreeNode> Members

        /// <summary>
        /// This node has no children or extra actions of its own. It only adds the analog output
        /// pane.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(DmsXtranAnalogOutputPane) };
        }

        #endregion
    }
}
