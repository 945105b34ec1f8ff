/*
 * Leaf tree node for a Modbus port beneath the communication-interfaces group. It reports no
 * children, ignores child removal, offers no actions and opens the Modbus port parameter pane. The
 * parent group builds it from a graph node, adds it to its child list and sets its Parent.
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
    /// DMS - XMSI module's modbus-port node
    /// </summary>
    internal class DmsXmsiModbusPortNode : HierarchicalTreeNode<DmsXmsiModbusPortGraphNode, DmsXmsiModbusPort, DmsXmsiCommunicationInterfacesNode>
    {
        #region Public properties
        /// <summary>
        /// Gets the index of the node used by the sorter.
        /// </summary>
        public override int SortIndex
        {
            get
            {
                // Sort index 3, the same value the PROFIBUS and PROFINET port nodes return, so
                // this value alone does not order those siblings.
                return 3;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Creates a new instance of <see cref="DmsXmsiModbusPortNode"/>.
        /// </summary>
        /// <param name="graphNode">The graphic device representation of this node.</param>
        /// <param name="factory">The GUI node factory.</param>
        public DmsXmsiModbusPortNode(DmsXmsiModbusPortGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }
        #endregion

        #region Public methods
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Nothing to do because this node never has children; the parent group's
            // RemoveChildNode is what takes this node out of the tree.
            return;
        }
        #endregion
        #region Protected methods
        internal void SortChildren()
        {
            // Raises the base sort notification on demand, although this node holds no children of
            // its own to reorder.
            NotifyChildSorted();
        }

        protected override Type[] GetPaneTypes()
        {
            // The single parameter pane shown when a Modbus port node is selected.
            return new[] { typeof(DmsXmsiModbusPortPane) };
        }

        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // Returns a new empty list on each call, so no collection is cached or shared between
            // callers.
            return new List<TChild>();
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // An empty action array, so the node offers no commands to add children to a Modbus
            // port.
            return new IConfiguratorTreeNodeAction[0];
        }
        #endregion
    }
}
