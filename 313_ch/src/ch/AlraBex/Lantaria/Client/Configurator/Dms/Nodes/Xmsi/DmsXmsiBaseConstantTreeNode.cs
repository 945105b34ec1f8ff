using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.Xmsi
{
	/// <summary>
	/// Represents a tree node to display a DMS Xmsi constant within the configurator tree.
	/// </summary>
	internal class DmsXmsiBaseConstantTreeNode<E> : HierarchicalTreeNode<DmsXmsiConstantGraphNode<E>, E, DmsXmsiConstantsGroupTreeNode> where E : DmsXmsiConstant
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DmsXmsiBaseConstantTreeNode(DmsXmsiConstantGraphNode<E> graphNode, ConfigurationView view, IConfiguratorTreeFactory factory) : base(graphNode, view, factory)
		{
		}
		#endregion

		/// <summary>
		/// Panes are taken from the graph node, so a boolean, integer or float constant shows only
		/// the editing panes its own graph node lists.
		/// </summary>
		protected override Type[] GetPaneTypes()
		{
			return GraphNode.GetPaneTypes();
		}
	}
}
