/*
 * Represents one Xtran module in the hardware view as a node with four fixed group children: input
 * channels, processing blocks, logical functions and outputs. All four are built once in the
 * constructor from the same graph node, and GetChildren always returns them in that order. Modules
 * sort by their NodeId. The node's actions are the base actions plus a print action, which is
 * added only when a printer exists for the module.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.LogicalTree.Xtran
{
    /// <summary>
    /// Provides a tree node for the dms xtran module nodes.
    /// </summary>
    internal class DmsXtranModuleTreeNode : HierarchicalTreeNode<XtranModuleGraphNode, DmsXtranModule, HierarchicalTreeNode>, IAllowAdministrationTreeNode, IDmsModuleNode
    {
        #region Member Variables

        /// <summary>
        /// The four group nodes are fixed for the node's lifetime. Each shares this module's graph
        /// node and has this node as Parent.
        /// </summary>
        private readonly DmsXtranInputChannelsTreeNode m_inputChannelsNode;
        private readonly DmsXtranProcessingBlocksTreeNode m_processingBlocksNode;
        private readonly DmsXtranLogicalFunctionsTreeNode m_logicalFunctionsNode;
        private readonly DmsXtranOutputsTreeNode m_outputsNode;

        #endregion

        #region ConfiguratorTreeNode<TConfiguratorGraphNode,TConfigurationObject,TParentNode> Members

        /// <summary>
        /// Gets the sort index which is used when nodes are set in a sorted order.
        /// </summary>
        public override int SortIndex
        {
            // Using the module's NodeId as the sort index orders sibling modules by their node id.
            get { return Object.NodeId; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranModuleTreeNode" /> class.
        /// </summary>
        /// <param name="graphNode">The graph node.</param>
        /// <param name="factory">The factory.</param>
        public DmsXtranModuleTreeNode(XtranModuleGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Each group receives the same graphNode and reads its own part of the module. For
            // example, the logical functions group builds its children from LogicalFunctions in
            // its constructor.
            m_inputChannelsNode = new DmsXtranInputChannelsTreeNode(graphNode, factory) { Parent = this };
            m_processingBlocksNode = new DmsXtranProcessingBlocksTreeNode(graphNode, factory) { Parent = this };
            m_logicalFunctionsNode = new DmsXtranLogicalFunctionsTreeNode(graphNode, factory) { Parent = this };
            m_outputsNode = new DmsXtranOutputsTreeNode(graphNode, factory) { Parent = this };
        }

        #endregion

        #region HierarchicalTreeNode<XtranModuleGraphNode,DmsXtranModule,DmsXtranModuleTreeNode> Members

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(DmsXtranModulePane) };
        }

        /// <summary>
        /// Returns the children.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // Casting through object converts the concrete fields to the generic TChild. Because
            // the array is built eagerly, an incompatible TChild throws as soon as GetChildren is
            // called.
            return new TChild[] { (TChild)(object)m_inputChannelsNode, (TChild)(object)m_processingBlocksNode, (TChild)(object)m_logicalFunctionsNode, (TChild)(object)m_outputsNode };
        }

        #endregion

        #region TreeNode Actions

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            var actions = new List<IConfiguratorTreeNodeAction>();
            // Base actions come first, so the print action, when present, is always last.
            actions.AddRange(base.BuildActions());

            // The print action is offered only when a node printer is registered for this module's
            // configuration object.
            if (ConfigurationNodePrinterProvider.GetNodePrinter(Object) != null)
            {
                actions.Add(new PrintConfigurationNodeTreeNodeAction(new Guid("7f6f0eab-506f-477e-a55e-71c2a1c76384")));
            }

            return actions.ToArray();
        }

        #endregion
    }
}
