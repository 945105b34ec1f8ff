/*
 * Builds the fixed tree node for a DataManagement configuration object and keeps its child tree
 * nodes for offline data storages, data purges and database backups in one list. The constructor
 * walks the three model collections and wraps each entry through a Create...TreeNode helper. Each
 * helper gets a graph node from ConfiguratorGraphFactory, builds the tree node, appends it, sets
 * its parent and raises NotifyChildAdded. Three NewChildTreeNodeAction entries put new or pasted
 * objects into the model collection first and then pass them to the same helpers, while
 * RemoveChildNode undoes the tree side of that wiring.
 */
#region 
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using GuiResources = ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties.Resources;
#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.TreeNodes {
	internal class DataManagementTreeNode : XmlChildHierarchicalTreeNode<DataManagementGraphNode, ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement> {
		/// <summary>
		/// Returns true unconditionally for this node type.
		/// </summary>
		public override bool IsFixedNode {
			get {
				return true;
			}
		}
		/// <summary>
		/// Holds children of all three kinds in insertion order: the nodes built by the constructor
		/// grouped by kind, with later additions appended at the end; GetChildren reads from this
		/// list.
		/// </summary>
		readonly List<IConfiguratorTreeNode> m_nodes = new List<IConfiguratorTreeNode>();
		/// <summary>
		/// Creates child nodes for the existing configuration in a fixed order, offline storages,
		/// then purges, then backups; this runs after the base constructor, so NotifyChildAdded is
		/// raised for each child during construction.
		/// </summary>
		public DataManagementTreeNode(DataManagementGraphNode graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.DataStorage, factory) {
			foreach (OfflineDataStorage offlineDataStorage in graphNode.ConfigurationObject.OfflineDataStorageCollection) {
				this.CreateOfflineDataStorageTreeNode(offlineDataStorage, factory);
			}
			foreach (DataPurge dataPurge in graphNode.ConfigurationObject.DataPurgeCollection) {
				this.CreateDataPurgeTreeNode(dataPurge, factory);
			}
			foreach (DatabaseBackup databaseBackup in graphNode.ConfigurationObject.DatabaseBackupCollection) {
				this.CreateDatabaseBackupTreeNode(databaseBackup, factory);
			}
		}
		/// <summary>
		/// Detaches a child by its type: removes it from m_nodes, clears its Parent and raises
		/// NotifyChildRemoved. This method does not touch the DataManagement collections, and a
		/// node of any other type passes all three checks with nothing changed.
		/// </summary>
		public override void RemoveChildNode(IHierarchicalTreeNode node) {
			OfflineDataStorageTreeNode offlineDataStorageTreeNode = node as OfflineDataStorageTreeNode;
			if (offlineDataStorageTreeNode != null) {
				this.m_nodes.Remove(offlineDataStorageTreeNode);
				offlineDataStorageTreeNode.Parent = null;
				this.NotifyChildRemoved(offlineDataStorageTreeNode);
			}
			DataPurgeTreeNode dataPurgeTreeNode = node as DataPurgeTreeNode;
			if (dataPurgeTreeNode != null) {
				this.m_nodes.Remove(dataPurgeTreeNode);
				dataPurgeTreeNode.Parent = null;
				this.NotifyChildRemoved(dataPurgeTreeNode);
			}
			DatabaseBackupTreeNode databaseBackupTreeNode = node as DatabaseBackupTreeNode;
			if (databaseBackupTreeNode != null) {
				this.m_nodes.Remove(databaseBackupTreeNode);
				databaseBackupTreeNode.Parent = null;
				this.NotifyChildRemoved(databaseBackupTreeNode);
			}
		}
		/// <summary>
		/// Selects DataManagementPane as the only pane type for this node.
		/// </summary>
		protected override Type[] GetPaneTypes() {
			return new Type[] { typeof(DataManagementPane) };
		}
		/// <summary>
		/// Casts lazily; because m_nodes mixes three node types, enumerating with a TChild that
		/// some element cannot convert to throws InvalidCastException at the first such element.
		/// </summary>
		protected override IEnumerable<TChild> GetChildren<TChild>() {
			return this.m_nodes.Cast<TChild>();
		}
		/// <summary>
		/// Offers one add action per child kind, in the order offline storage, purge, backup, each
		/// with an image Guid parsed from a resource string, a callback for a fresh object and one
		/// for a pasted object; new Guid throws FormatException if the resource is not in Guid
		/// format.
		/// </summary>
		protected override IConfiguratorTreeNodeAction[] BuildActions() {
			return new List<IConfiguratorTreeNodeAction>() {
				new NewChildTreeNodeAction(ConfigurationNodeTypeProvider.OfflineDataStorage, new Guid(GuiResources.IMG_16_OfflineDataStorage), CreateNodeFromNewOfflineDataStorage, CreateNodeFromPastOfflineDataStorage),
				new NewChildTreeNodeAction(ConfigurationNodeTypeProvider.DataPurge, new Guid(GuiResources.IMG_16_EraseData), CreateNodeFromNewDataPurge, CreateNodeFromPastDataPurge),
				new NewChildTreeNodeAction(ConfigurationNodeTypeProvider.DatabaseBackup, new Guid(GuiResources.IMG_16_BackupData), CreateNodeFromNewDatabaseBackup, CreateNodeFromPastDatabaseBackup),
			}.ToArray();
		}
		/// <summary>
		/// Shared by construction and both add paths; the lambda tells the graph factory how to
		/// build an OfflineDataStorageGraphNode for this object, and by the time NotifyChildAdded
		/// is raised the child is already in m_nodes with its Parent set.
		/// </summary>
		OfflineDataStorageTreeNode CreateOfflineDataStorageTreeNode(OfflineDataStorage offlineDataStorage, IConfiguratorTreeFactory factory) {
			OfflineDataStorageTreeNode offlineDataStorageTreeNode = new OfflineDataStorageTreeNode(ConfiguratorGraphFactory.GetNode(offlineDataStorage, (OfflineDataStorage e) => new OfflineDataStorageGraphNode(e)), factory);
			this.m_nodes.Add(offlineDataStorageTreeNode);
			offlineDataStorageTreeNode.Parent = this;
			this.NotifyChildAdded(offlineDataStorageTreeNode);
			return offlineDataStorageTreeNode;
		}
		/// <summary>
		/// Paste path: a configurationNode that is null or not an OfflineDataStorage is rejected
		/// with ArgumentException before anything changes; otherwise the given object itself is
		/// added to the model collection and wrapped.
		/// </summary>
		protected IConfiguratorTreeNode CreateNodeFromPastOfflineDataStorage(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode,
																			 IConfiguratorTreeFactory factory) {
			OfflineDataStorage offlineDataStorage = configurationNode as OfflineDataStorage;
			if (offlineDataStorage == null) {
				throw new ArgumentException(GuiResources.ERR_01_UnexpectedConfigurationNodeType, "configurationNode");
			}
			this.Object.OfflineDataStorageCollection.Add(offlineDataStorage);
			return this.CreateOfflineDataStorageTreeNode(offlineDataStorage, factory);
		}
		/// <summary>
		/// New path: gives the fresh storage new OldDataSelectionOptions and
		/// OldDataFlaggingOptions, adds it to the collection before asking sender for a name, then
		/// wraps it.
		/// </summary>
		IConfiguratorTreeNode CreateNodeFromNewOfflineDataStorage(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory) {
			OfflineDataStorage offlineDataStorage = new OfflineDataStorage();
			offlineDataStorage.DataSelectionOptions = new OldDataSelectionOptions();
			offlineDataStorage.DataFlaggingOptions = new OldDataFlaggingOptions();
			this.Object.OfflineDataStorageCollection.Add(offlineDataStorage);
			offlineDataStorage.Name = sender.GetCreatedObjectName(this);
			return this.CreateOfflineDataStorageTreeNode(offlineDataStorage, factory);
		}
		/// <summary>
		/// Same wiring as the offline storage helper, with a DataPurgeGraphNode.
		/// </summary>
		DataPurgeTreeNode CreateDataPurgeTreeNode(DataPurge dataPurge, IConfiguratorTreeFactory factory) {
			DataPurgeTreeNode dataPurgeTreeNode = new DataPurgeTreeNode(ConfiguratorGraphFactory.GetNode(dataPurge, (DataPurge e) => new DataPurgeGraphNode(e)), factory);
			this.m_nodes.Add(dataPurgeTreeNode);
			dataPurgeTreeNode.Parent = this;
			this.NotifyChildAdded(dataPurgeTreeNode);
			return dataPurgeTreeNode;
		}
		/// <summary>
		/// Paste path for purges, with the same type check before the collection is changed.
		/// </summary>
		protected IConfiguratorTreeNode CreateNodeFromPastDataPurge(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory) {
			DataPurge dataPurge = configurationNode as DataPurge;
			if (dataPurge == null) {
				throw new ArgumentException(GuiResources.ERR_01_UnexpectedConfigurationNodeType, "configurationNode");
			}
			this.Object.DataPurgeCollection.Add(dataPurge);
			return this.CreateDataPurgeTreeNode(dataPurge, factory);
		}
		/// <summary>
		/// Unlike the offline storage path, sets no option objects: the purge is added, named
		/// through sender, then wrapped.
		/// </summary>
		IConfiguratorTreeNode CreateNodeFromNewDataPurge(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory) {
			DataPurge dataPurge = new DataPurge();
			this.Object.DataPurgeCollection.Add(dataPurge);
			dataPurge.Name = sender.GetCreatedObjectName(this);
			return this.CreateDataPurgeTreeNode(dataPurge, factory);
		}
		/// <summary>
		/// Same wiring for backups; the lambda builds the DatabaseBackupGraphNode whose registered
		/// properties bind the backup's fields.
		/// </summary>
		DatabaseBackupTreeNode CreateDatabaseBackupTreeNode(DatabaseBackup databaseBackup, IConfiguratorTreeFactory factory) {
			DatabaseBackupTreeNode databaseBackupTreeNode = new DatabaseBackupTreeNode(ConfiguratorGraphFactory.GetNode(databaseBackup, (DatabaseBackup e) => new DatabaseBackupGraphNode(e)), factory);
			this.m_nodes.Add(databaseBackupTreeNode);
			databaseBackupTreeNode.Parent = this;
			this.NotifyChildAdded(databaseBackupTreeNode);
			return databaseBackupTreeNode;
		}
		/// <summary>
		/// Paste path for backups, with the same type check before the collection is changed.
		/// </summary>
		protected IConfiguratorTreeNode CreateNodeFromPastDatabaseBackup(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode,
																		 IConfiguratorTreeFactory factory) {
			DatabaseBackup databaseBackup = configurationNode as DatabaseBackup;
			if (databaseBackup == null) {
				throw new ArgumentException(GuiResources.ERR_01_UnexpectedConfigurationNodeType, "configurationNode");
			}
			this.Object.DatabaseBackupCollection.Add(databaseBackup);
			return this.CreateDatabaseBackupTreeNode(databaseBackup, factory);
		}
		/// <summary>
		/// Adds a default DatabaseBackup, names it through sender while it is already in the
		/// collection, then wraps it.
		/// </summary>
		IConfiguratorTreeNode CreateNodeFromNewDatabaseBackup(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory) {
			DatabaseBackup databaseBackup = new DatabaseBackup();
			this.Object.DatabaseBackupCollection.Add(databaseBackup);
			databaseBackup.Name = sender.GetCreatedObjectName(this);
			return this.CreateDatabaseBackupTreeNode(databaseBackup, factory);
		}
	}
}
