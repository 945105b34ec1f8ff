/*
 * Builds and maintains the configurator tree under a CSV gateway processing block, with one typed
 * child list for scalar data entities and one for vector data entities. Entities reach the tree in
 * two ways. CreateDataEntityTreeNode handles entities the block already holds. The actions from
 * BuildActions first add a new or supplied entity to the block's Entities and then build its tree
 * node. Every creation or removal updates the matching list, sets or clears Parent, and raises the
 * matching notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.ConfiguratorGraphNodes
{
    internal class CsvGatewayProcessingBlockTreeNode : HierarchicalTreeNode<CsvGatewayProcessingBlockGraphNode,
        CsvGatewayProcessingBlock, HierarchicalTreeNode>
    {
        /// <summary>
        /// Scalar children. Together with the vector list, these are the only children GetChildren
        /// reports.
        /// </summary>
        private readonly List<CsvGatewayScalarDataEntityTreeNode> _scalarDataEntityNodes;
        private readonly List<CsvGatewayVectorDataEntityTreeNode> _vectorDataEntityNodes;

        protected override Boolean UseOldNameBinding => true;

        /// <summary>
        /// A node of neither child type is ignored. The node is taken out of its list before Parent
        /// is cleared and the removal is notified. The block's Entities collection is not changed
        /// here.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            if (node is CsvGatewayScalarDataEntityTreeNode scalarDataEntity)
            {
                _scalarDataEntityNodes.Remove(scalarDataEntity);
                scalarDataEntity.Parent = null;

                NotifyChildRemoved(scalarDataEntity);
            }

            if (node is CsvGatewayVectorDataEntityTreeNode vectorDataEntity)
            {
                _vectorDataEntityNodes.Remove(vectorDataEntity);
                vectorDataEntity.Parent = null;

                NotifyChildRemoved(vectorDataEntity);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type, and any other DataEntity creates no node. Unlike the
        /// action handlers, this does not add the entity to Object.Entities, so it suits entities
        /// the block already contains.
        /// </summary>
        public void CreateDataEntityTreeNode(DataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            switch (dataEntity)
            {
                case CsvGatewayScalarDataEntity csvGatewayScalarDataEntity:
                    CreateScalarDataEntityTreeNode(csvGatewayScalarDataEntity, factory);
                    break;
                case CsvGatewayVectorDataEntity csvGatewayVectorDataEntity:
                    CreateVectorDataEntityTreeNode(csvGatewayVectorDataEntity, factory);
                    break;
            }
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[1]
            {
                typeof(CsvGatewayProcessingBlockPane)
            };
        }

        /// <summary>
        /// Scalars are yielded before vectors. Union also drops duplicates under default equality,
        /// so a node that appears twice is yielded once.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            return _scalarDataEntityNodes.Cast<TChild>().Union(_vectorDataEntityNodes.Cast<TChild>());
        }

        /// <summary>
        /// Offers four actions: a new scalar entity, a new vector entity, browsing for an existing
        /// entity, and copying this block. Each new-child action pairs a creator for a fresh entity
        /// with one for a supplied configuration node. The browse callback casts the chosen entity
        /// to CsvGatewayDataEntity before dispatching it.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new List<IConfiguratorTreeNodeAction>
            {
                new NewChildTreeNodeAction(CsvGatewayConfigurationNodeTypeProvider.CsvGatewayScalarDataEntity,
                    new Guid("CBC6088C-FC3B-48E3-A6F2-902DAE450579"),
                    CreateNodeFromNewScalarDataEntity, CreateNodeFromPastScalarDataEntity),
                new NewChildTreeNodeAction(CsvGatewayConfigurationNodeTypeProvider.CsvGatewayVectorDataEntity,
                    new Guid("76EFEC82-14F3-42E0-8AAA-0C281109FE59"),
                    CreateNodeFromNewVectorDataEntity, CreateNodeFromPastVectorDataEntity),
                new BrowseForNewDataEntityTreeNodeAction(
                    new Guid("8AA0B046-2DDD-4EEA-BF88-9DE83E69F118"),
                    false,
                    Object, (dataEntity, factory) => CreateDataEntityTreeNode((CsvGatewayDataEntity) dataEntity,
                        factory)),
                new CopyObjectTreeNodeAction(
                    new Guid("FB044A59-CDB3-4816-A219-D94E1A14B950"),
                    false,
                    Object)
            }.ToArray();
        }

        /// <summary>
        /// Gets the graph node from ConfiguratorGraphFactory.GetNode, passing a lambda that builds
        /// a scalar graph node from the entity, and wraps it in a tree node. It returns the node so
        /// the action handlers can hand it back.
        /// </summary>
        private CsvGatewayScalarDataEntityTreeNode CreateScalarDataEntityTreeNode(
            CsvGatewayScalarDataEntity dataEntity,
            IConfiguratorTreeFactory factory)
        {
            var childNode = new CsvGatewayScalarDataEntityTreeNode(
                ConfiguratorGraphFactory.GetNode(dataEntity,
                    e => new CsvGatewayScalarDataEntityGraphNode(e)), factory);

            // The node is added to the list before the notification, so listeners that enumerate
            // children already see it.
            _scalarDataEntityNodes.Add(childNode);
            childNode.Parent = this;
            NotifyChildAdded(childNode);
            return childNode;
        }

        /// <summary>
        /// Vector counterpart of CreateScalarDataEntityTreeNode, with the same order: list
        /// insertion, then parent assignment, then notification.
        /// </summary>
        private CsvGatewayVectorDataEntityTreeNode CreateVectorDataEntityTreeNode(
            CsvGatewayVectorDataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            var childNode =
                new CsvGatewayVectorDataEntityTreeNode(
                    ConfiguratorGraphFactory.GetNode(dataEntity,
                        e => new CsvGatewayVectorDataEntityGraphNode(e)), factory);

            _vectorDataEntityNodes.Add(childNode);
            childNode.Parent = this;
            NotifyChildAdded(childNode);
            return childNode;
        }

        /// <summary>
        /// Accepts only a CsvGatewayScalarDataEntity and otherwise throws ArgumentException naming
        /// configurationNode. The entity is added to the block's Entities before the tree node is
        /// built, so the model and the tree stay in step.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastScalarDataEntity(NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is CsvGatewayScalarDataEntity csvGatewayScalarDataEntity))
            {
                throw new ArgumentException("Has to be of type CsvGatewayScalarDataEntity", "configurationNode");
            }

            Object.Entities.Add(csvGatewayScalarDataEntity);

            return CreateScalarDataEntityTreeNode(csvGatewayScalarDataEntity, factory);
        }

        /// <summary>
        /// Same as CreateNodeFromPastScalarDataEntity, but for vector entities.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastVectorDataEntity(NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is CsvGatewayVectorDataEntity csvGatewayVectorDataEntity))
            {
                throw new ArgumentException("Has to be of type CsvGatewayVectorDataEntity", "configurationNode");
            }

            Object.Entities.Add(csvGatewayVectorDataEntity);

            return CreateVectorDataEntityTreeNode(csvGatewayVectorDataEntity, factory);
        }

        /// <summary>
        /// Creates a scalar entity with the id provider of the configuration root, which must be an
        /// IConfigurationRootNode or the cast throws. The name comes from the action and is set
        /// after the entity is already in Entities.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewScalarDataEntity(NewChildTreeNodeAction sender,
            IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            var newDataEntity =
                new CsvGatewayScalarDataEntity(((IConfigurationRootNode) Object.Root).IdProvider);

            Object.Entities.Add(newDataEntity);
            newDataEntity.Name = sender.GetCreatedObjectName(this);
            return CreateScalarDataEntityTreeNode(newDataEntity, factory);
        }

        /// <summary>
        /// Vector counterpart of CreateNodeFromNewScalarDataEntity.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewVectorDataEntity(NewChildTreeNodeAction sender,
            IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            var newDataEntity =
                new CsvGatewayVectorDataEntity(((IConfigurationRootNode) Object.Root).IdProvider);

            Object.Entities.Add(newDataEntity);
            newDataEntity.Name = sender.GetCreatedObjectName(this);
            return CreateVectorDataEntityTreeNode(newDataEntity, factory);
        }
    }
}
