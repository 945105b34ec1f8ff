/*
 * Represents an OPC UA Boolean state entity in the configurator tree, pairing its graph node with
 * the tree factory under the Hardware view. It opts into the old name binding and offers exactly
 * one parameter pane type, OpcUaBooleanStateEntityPane.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
	/// <inheritdoc />
	/// <summary>
	/// OPC UA Boolean state element tree node representation.
	/// </summary>
	/// <seealso cref="T:ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.HierarchicalTreeNode`3" />
	internal class OpcUaBooleanStateEntityTreeNode : HierarchicalTreeNode<OpcUaBooleanStateEntityGraph, OpcUaBooleanStateEntity, HierarchicalTreeNode>
	{
		#region Properties

		/// <inheritdoc />
		protected override bool UseOldNameBinding => true;

		#endregion

		#region Constructors

		/// <summary>
		/// Always places the node in ConfigurationView.Hardware; callers supply only the graph node
		/// and the factory.
		/// </summary>
		public OpcUaBooleanStateEntityTreeNode(OpcUaBooleanStateEntityGraph graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.Hardware, factory)
		{
		}

		#endregion

		#region Methods

		/// 
		/// <see cref="HierarchicalTreeNode.GetPaneTypes"/>
		protected override System.Type[] GetPaneTypes() => new[] { typeof(OpcUaBooleanStateEntityPane) };

		#endregion
	}
}
