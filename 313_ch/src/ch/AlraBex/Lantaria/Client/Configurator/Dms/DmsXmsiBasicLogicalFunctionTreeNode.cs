/*
 * Tree node for a single basic logical function inside the logical functions group of an Xmsi
 * module. It is tied to the Hardware view and shows the logical function pane, which it shares
 * with advanced functions.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
	/// <summary>
	/// Defines a <see cref="IConfiguratorTreeNode"/> for an <see cref="DmsXmsiBasicLogicalFunction"/>.
	/// </summary>
	internal class DmsXmsiBasicLogicalFunctionTreeNode : HierarchicalTreeNode<DmsXmsiBasicLogicalFunctionGraphNode, DmsXmsiBasicLogicalFunction, DmsXmsiLogicalFunctionsTreeNode>
	{
		/// <summary>
		/// Fixed at 1, one below the advanced logical function node's value of 2.
		/// </summary>
		public override int SortIndex => 1;

		public DmsXmsiBasicLogicalFunctionTreeNode(DmsXmsiBasicLogicalFunctionGraphNode graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.Hardware, factory)
		{
		}

		protected override Type[] GetPaneTypes()
		{
			return new[] { typeof(DmsLogicalFunctionPane) };
		}
	}
}
