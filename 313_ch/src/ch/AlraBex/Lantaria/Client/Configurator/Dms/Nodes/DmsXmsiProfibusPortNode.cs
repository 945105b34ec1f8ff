/*
 * Leaf tree node for a PROFIBUS port beneath the communication-interfaces group, typed with that
 * group as its parent. It has no children and no actions, ignores removal requests and opens the
 * PROFIBUS port parameter pane. The group creates it, lists it and sets its Parent.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
    /// <summary>
    /// DMS - XMSI module's profibus port node
    /// </summary>
    internal class DmsXmsiProfibusPortNode : HierarchicalTreeNode<DmsXmsiProfibusPortGraphNode, DmsXmsiProfibusPort, DmsXmsiCommunicationInterfacesNode>
    {
        #region Public properties
        /// <summary>
        /// Gets the index of the node used by the sorter.
        /// </summary>
        public override int SortIndex
        {
            get
            {
                // Returns 3 like the Modbus and PROFINET port nodes, so the sorter cannot tell
                // these siblings apart by index.
                return 3;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Creates a new instance of <see cref="DmsXmsiProfibusPortNode"/>.
        /// </summary>
        /// <param name="graphNode">The graphic device representation of this node.</param>
        /// <param name="factory">The GUI node factory.</param>
        public DmsXmsiProfibusPortNode(DmsXmsiProfibusPortGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }
        #endregion

        #region Public methods
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Deliberate no-op: a port node never holds children, and its own removal is handled
            // by the parent group's RemoveChildNode.
            return;
        }
        #endregion
        #region Protected methods
        internal void SortChildren()
        {
            // Forwards a sort request to the base notification even though the child list is
            // always empty.
            NotifyChildSorted();
        }

        protected override Type[] GetPaneTypes()
        {
            // The PROFIBUS port parameter pane is the only pane offered for this node.
            return new[] { typeof(DmsXmsiProfibusPortPane) };
        }

        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // A new empty list is built per call, so enumeration always yields nothing and nothing
            // is shared.
            return new List<TChild>();
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // Zero actions: the context menu offers nothing to create below a PROFIBUS port.
            return new IConfiguratorTreeNodeAction[0];
        }
        #endregion
    }
}
