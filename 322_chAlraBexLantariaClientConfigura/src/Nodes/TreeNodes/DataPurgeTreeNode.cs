/*
 * Defines the tree node for one DataPurge; DataManagementTreeNode constructs it around a
 * DataPurgeGraphNode, sets itself as its Parent and adds it to its child list.
 */
#region 
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using GuiResources = ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties.Resources;
#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.TreeNodes {
	internal class DataPurgeTreeNode : HierarchicalTreeNode<DataPurgeGraphNode, DataPurge, DataManagementTreeNode> {
		/// <summary>
		/// Passes ConfigurationView.DataStorage to the base, the same view its parent uses; this
		/// class defines no children or actions of its own.
		/// </summary>
		public DataPurgeTreeNode(DataPurgeGraphNode graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.DataStorage, factory) {
		}
		/// <summary>
		/// Opens DataPurgePane as the only pane for this node.
		/// </summary>
		protected override Type[] GetPaneTypes() {
			return new Type[] { typeof(DataPurgePane) };
		}
	}
}
