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
    /// DMS - XMSI module's PROFINET port node
    /// </summary>
    internal class DmsXmsiProfinetPortNode : HierarchicalTreeNode<DmsXmsiProfinetPortGraphNode, DmsXmsiProfinetPort, DmsXmsiCommunicationInterfacesNode>
    {
        /// <summary>
        /// Gets the index of the node used by the sorter.
        /// </summary>
        public override int SortIndex
        {
            get
            {
                // Shares sort index 3 with the Modbus, PROFIBUS and GOOSE nodes.
                return 3;
            }
        }
        /// <summary>
        /// Creates a new instance of <see cref="DmsXmsiProfinetPortNode"/>.
        /// </summary>
        /// <param name="graphNode">The graphic device representation of this node.</param>
        /// <param name="factory">The GUI node factory.</param>
        public DmsXmsiProfinetPortNode(DmsXmsiProfinetPortGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        #region Public methods
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Leaf node: nothing can be removed beneath a PROFINET port.
            return;
        }
        #endregion
        #region Protected methods
        internal void SortChildren()
        {
            // Only notifies; with no children the sort has no effect.
            NotifyChildSorted();
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DmsXmsiProfinetPortPane) };
        }

        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // Leaf node: always returns an empty sequence.
            return new List<TChild>();
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // No child actions, so nothing can be added or pasted under this port.
            return new IConfiguratorTreeNodeAction[0];
        }
        #endregion
    }
}
