/*
 * Tree node for a single relay under the outputs group of an Xmsi module. It wraps a GraphRelay in
 * the Hardware view and opens the relay parameter pane.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
	/// <summary>
	/// Defines a <see cref="IConfiguratorTreeNode"/> for an <see cref="DmsXmsiRelay"/>.
	/// </summary>
	internal class DmsXmsiRelayTreeNode : HierarchicalTreeNode<GraphRelay, DmsXmsiRelay, DmsXmsiOutputsTreeNode>
	{
		/// <summary>
		/// Fixed at 1, so every relay node reports the same sort index.
		/// </summary>
		public override int SortIndex => 1;

		public DmsXmsiRelayTreeNode(GraphRelay graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.Hardware, factory)
		{

		}

		protected override Type[] GetPaneTypes()
		{
			return new[] { typeof(DmsRelayPane) };
		}
	}
}
