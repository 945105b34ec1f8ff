/*
 * Tree node for a single advanced logical function inside the logical functions group of an Xmsi
 * module. It is bound to the Hardware view and opens the same logical function parameter pane as
 * the basic variant.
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
	/// Defines a <see cref="IConfiguratorTreeNode"/> for an <see cref="DmsXmsiAdvancedLogicalFunction"/>.
	/// </summary>
	internal class DmsXmsiAdvancedLogicalFunctionTreeNode : HierarchicalTreeNode<DmsXmsiAdvancedLogicalFunctionGraphNode, DmsXmsiAdvancedLogicalFunction, DmsXmsiLogicalFunctionsTreeNode>
	{
		/// <summary>
		/// Fixed at 2, one above the basic logical function node's value of 1.
		/// </summary>
		public override int SortIndex => 2;

		public DmsXmsiAdvancedLogicalFunctionTreeNode(DmsXmsiAdvancedLogicalFunctionGraphNode graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.Hardware, factory)
		{
		}

		protected override Type[] GetPaneTypes()
		{
			return new[] { typeof(DmsLogicalFunctionPane) };
		}
	}
}
