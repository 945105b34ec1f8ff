using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using Lantaria.Modbus.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes;
using ImportProcessingBlockTreeNodeAction = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.TreeNodeActions.ImportProcessingBlockTreeNodeAction;
using ImportStatesGroupTreeNodeAction = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.TreeNodeActions.ImportStatesGroupTreeNodeAction;
using ch.AlraBex.Lantaria.Client.Configurator.Common.LIBTcp;
using ch.AlraBex.Lantaria.Client.Configurator.Common.LIBSerial;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes
{
    /// <summary>
    /// Class which configures the tree node Modbus TcpModbusServer.
    /// </summary>
    internal class TcpModbusServerTreeNode : XmlChildHierarchicalTreeNode<ConfigurationModbusTcpModbusServerGraphNode, TcpModbusServer>
    {
        #region Constructors...
        /// <summary>
        /// Creates a instance of class TcpModbusServerTreeNode.
        /// </summary>
        /// <param name="graphNode">The reference to the corresponding graph node.</param>
        /// <param name="factory">The reference to the shared factory to create sibling tree nodes.</param>
        public TcpModbusServerTreeNode(ConfigurationModbusTcpModbusServerGraphNode graphNode, IConfiguratorTreeFactory factory) :
            base(graphNode, ConfigurationView.Hardware, factory)
        {
        }
        #endregion

        /// <summary>
        /// Gets the pane types that could be used to 
        /// edit the current node.
        /// </summary>
        /// <returns></returns>
        protected override Type[] GetPaneTypes() => new[] { typeof(TcpModbusServerPane) };
    }

    /// <summary>
    /// Class which configures the tree node Modbus SerialModbusServer.
    /// </summary>
    internal class SerialModbusServerTreeNode : XmlChildHierarchicalTreeNode<ConfigurationModbusSerialModbusServerGraphNode, SerialModbusServer>
    {
        #region Constructors...
        /// <summary>
        /// Creates a instance of class SerialModbusServerTreeNode.
        /// </summary>
        /// <param name="graphNode">The reference to the corresponding graph node.</param>
        /// <param name="factory">The reference to the shared factory to create sibling tree nodes.</param>
        public SerialModbusServerTreeNode(ConfigurationModbusSerialModbusServerGraphNode graphNode, IConfiguratorTreeFactory factory) :
            base(graphNode, ConfigurationView.Hardware, factory)
        {
        }
        #endregion

        /// <summary>
        /// Gets the pane types that could be used to 
        /// edit the current node.
        /// </summary>
        /// <returns></returns>
        protected override Type[] GetPaneTypes() => new[] { typeof(SerialModbusServerPane) };
    }

    /// <summary>
    /// Defines a TreeNode with a ProcessingBlockGraphNode.
    /// </summary> 
    internal class ModbusProcessingBlockTreeNode : HierarchicalTreeNode<ModbusProcessingBlockGraphNode, ModbusProcessingBlock, HierarchicalTreeNode>
    {
        private readonly System.Collections.Generic.List<ModbusDataEntityTreeNode> m_dataEntityNodes;

        #region Constructors...
        /// <summary>
        /// Creates a instance of class ModbusProcessingBlockTreeNode.
        /// </summary>
        /// <param name="graphNode">The reference to the corresponding graph node.</param>
        /// <param name="factory">The factory to create TreeNodes.</param>
        public ModbusProcessingBlockTreeNode(ModbusProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory) :
            base(graphNode, ConfigurationView.Hardware, factory)
        {
            // The list is sized to the entity count up front, and each existing entity gets its
            // tree node here so the tree mirrors the configuration from the start.
            m_dataEntityNodes = new System.Collections.Generic.List<ModbusDataEntityTreeNode>(graphNode.ConfigurationObject.Entities.Count);
            foreach (var modbusDataEntity in graphNode.ConfigurationObject.Entities)
            {
                // This runs inside the constructor, so the add notification for each child is
                // raised before the node itself is fully set up.
                this.CreateDataEntityTreeNode(modbusDataEntity, factory);
            }
        }
        #endregion
        #region Child Nodes
        /// <summary>
        /// Assigns Name property the old format to NameBinding.
        /// </summary>
        protected override bool UseOldNameBinding => true;

        /// <summary>
        /// Removes the child treeNode.
        /// </summary>
        /// <param name="node">A reference to the child treenode.</param>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Only data entity nodes are children of this block; any other node passed in is
            // ignored without error.
            if (node is ModbusDataEntityTreeNode treeNode)
            {
                // The node leaves the tree list and has its parent cleared, but the entity itself
                // stays in Entities; removing it from the configuration is up to the caller.
                m_dataEntityNodes.Remove(treeNode);
                treeNode.Parent = null;
                this.NotifyChildRemoved(treeNode);
            }
        }

        /// <summary>
        /// Creates only the tree node for an entity that the caller has already put into the block;
        /// it does not add the entity to Entities.
        /// </summary>
        public ModbusDataEntityTreeNode CreateDataEntityTreeNode(Lantaria.Configuration.Modbus.ModbusDataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            // The graph node is fetched through the shared graph factory, so an entity that
            // already has a graph node reuses it and a new one is built only when none exists.
            ModbusDataEntityTreeNode treeNode = new ModbusDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(dataEntity, e => new ModbusDataEntityGraphNode(e)), factory);
            m_dataEntityNodes.Add(treeNode);
            // The parent is set before the notification so that listeners see a node already
            // attached to this block.
            treeNode.Parent = this;
            this.NotifyChildAdded(treeNode);
            return treeNode;
        }
        #endregion

        #region Panes----------------------------------------------------------
        /// <summary>
        /// Gets the pane types that could be used to 
        /// edit the current node.
        /// </summary> 
        protected override Type[] GetPaneTypes() => new[] { typeof(ModbusProcessingBlockPane) };
        #endregion

        /// <summary>
        /// Gets all children of the current tree node directly.
        /// </summary>
        /// <typeparam name="TChild">The type of the child tree nodes.</typeparam>
        /// <returns>A collection of direct children tree nodes.</returns>
        protected override System.Collections.Generic.IEnumerable<TChild> GetChildren<TChild>()
        {
            // Cast throws when the list is enumerated if TChild is not a type that
            // ModbusDataEntityTreeNode can be cast to.
            return m_dataEntityNodes.Cast<TChild>();
        }
        #region IConfiguratorTreeNode

        /// <summary>
        /// Build the context menu items.
        /// </summary>
        /// <returns>The menu items for the tree node.</returns>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // The first action creates new or pasted entities, the second opens an entity related
            // to this block, and the third pastes from the clipboard.
            return new System.Collections.Generic.List<IConfiguratorTreeNodeAction>
            {
                new NewChildTreeNodeAction(ModbusConfigurationNodeTypeProvider.ModbusDataEntity, new Guid(ConfiguratorNodeActions.AddNewModbusDataEntityGuid), CreateNodeFromNewDataEntity, CreateNodeFromPastDataEntity),
                new ImportProcessingBlockTreeNodeAction(new Guid(ConfiguratorNodeActions.ConfigureModbusDataEntityGuid), false,
                    this.Object,CreateRelatedDataEntityTreeNode),
                new ModbusProcessingBlockExportAction(new Guid(ConfiguratorNodeActions.PasteModbusDataEntityGuid), false, this.Object)
            }.ToArray();
        }
        #endregion

        #region private
        /// <summary>
        /// Creates a data entity tree node from a pasted configuration node.
        /// </summary>
        /// <param name="sender">A reference to the tree node action.</param>
        /// <param name="parentNode">The parameter of the TreenodeAction.</param>
        /// <param name="configurationNode">The Configurationnode from clipboard.</param>
        /// <param name="factory">The create factory reference.</param>
        /// <returns>A reference to the created tree node.</returns>
        protected IConfiguratorTreeNode CreateNodeFromPastDataEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // A pasted node of any other type is rejected before anything is added, so the block's
            // entities are never changed by a failed paste.
            if (!(configurationNode is ModbusDataEntity dd))
            {
                throw new ArgumentException(Properties.Resources.NewChildTreeNodeActions_Invalid_data_entity, $"{nameof(configurationNode)}");
            }
            // The entity is added to the configuration first and only then gets its tree node,
            // which keeps the configuration and the tree in the same order.
            this.Object.Entities.Add(dd);
            return this.CreateDataEntityTreeNode(dd, factory);
        }
        private IConfiguratorTreeNode CreateNodeFromNewDataEntity(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            // The new entity takes its id from the root's id provider, so ids stay unique across
            // the whole configuration.
            ModbusDataEntity dataEntity = new ModbusDataEntity();
            this.Object.Entities.Add(dataEntity);
            // The name is set after the entity has been added to Entities, so the generated name
            // can take account of the entries that already exist.
            dataEntity.Name = sender.GetCreatedObjectName(this);
            return this.CreateDataEntityTreeNode(dataEntity, factory);
        }
        private void CreateRelatedDataEntityTreeNode(DataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            // The cast throws InvalidCastException if the related entity is not a Modbus data
            // entity.
            CreateDataEntityTreeNode((ModbusDataEntity)dataEntity, factory);
        }
        #endregion
    }

    /// <summary>
    /// Defines the graph node of a Modbus processing block.
    /// </summary>
    internal class ModbusProcessingBlockGraphNode : ProcessingBlockGraphNode<ModbusProcessingBlock>
    {
        /// <summary>
        /// Creates a instance of class ModbusProcessingBlockGraphNode.
        /// </summary>
        /// <param name="serverProcessingBlock">The processing block to represent.</param>
        public ModbusProcessingBlockGraphNode(ModbusProcessingBlock serverProcessingBlock) :
            base(serverProcessingBlock)
        {
        }
    }
}
