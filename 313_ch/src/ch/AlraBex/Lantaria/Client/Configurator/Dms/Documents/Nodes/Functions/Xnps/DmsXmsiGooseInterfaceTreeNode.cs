/*
 * Tree node for a GOOSE interface, placed under the communication interfaces node in the hardware
 * view. It acts as a leaf: GetChildren returns a new empty list on each call, RemoveChildNode
 * ignores its argument, and BuildActions returns no actions. GetPaneTypes names a single parameter
 * pane type, DmsXmsiGooseInterfacePane. SortIndex always returns 3.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.Nodes.Functions.Xnps {
	internal class DmsXmsiGooseInterfaceTreeNode : HierarchicalTreeNode<GraphGooseInterface, DmsXmsiGooseInterface, DmsXmsiCommunicationInterfacesNode> {
		public override int SortIndex { get { return 3; } }

		public DmsXmsiGooseInterfaceTreeNode(GraphGooseInterface graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory) {
		}

		public override void RemoveChildNode(IHierarchicalTreeNode node) {
		}

		/// <summary>
		/// Only raises the base class's sorted notification, since the node has no children of its
		/// own to reorder.
		/// </summary>
		internal void SortChildren() {
			NotifyChildSorted();
		}

		protected override Type[] GetPaneTypes() {
			return new Type[] { typeof(DmsXmsiGooseInterfacePane) };
		}

		protected override IEnumerable<TChild> GetChildren<TChild>() {
			return new List<TChild>();
		}

		protected override IConfiguratorTreeNodeAction[] BuildActions() {
			return new IConfiguratorTreeNodeAction[0];
		}
	}
}
