using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    /// <summary>
    /// Represents a processing block tree node.
    /// </summary>
    internal class ProcessingBlockTreeNode : XmlChildHierarchicalTreeNode<ServerProcessingBlockGraphNode, ProcessingBlock>
    {
        private readonly List<ScalarDataEntityTreeNode> m_children;

        public override bool IsVisibleInGallery => true;

        /// <summary>
        /// Creates a instance of <see cref="ProcessingBlockTreeNode"/>.
        /// </summary>
        /// <param name="graphNode">The associated graph node.</param>
        /// <param name="factory">The tree factory.</param>
        public ProcessingBlockTreeNode(ServerProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            m_children = new List<ScalarDataEntityTreeNode>();

            // Only scalar entities are supported; any other data type stops construction of the
            // node.
            foreach (var entity in graphNode.ConfigurationObject.Entities)
            {
                switch (entity.DataType)
                {
                    case DataType.Scalar:
                        CreateScalarDataEntityTreeNode((ScalarDataEntity)entity,
                            factory);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Gets the sub element of the specified type.
        /// </summary>
        /// <typeparam name="T">The generic type.</typeparam>
        /// <returns>The sub elements of the specified type.</returns>
        protected override IEnumerable<T> GetChildren<T>()
        {
            return m_children.Cast<T>();
        }

        /// <summary>
        /// Method overridden by derived class. This method computes and returns the list of actions specific to the instantiated concrete type.
        /// Each action must be bounded to an action handler before being returned.
        /// The sender argument of the handler is the action to which it belongs, so the action can be cast to the appropriate derived action type and perform further computing
        /// on the arguments provided with the action instance.
        /// </summary>
        /// <returns>The list of actions</returns>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new IConfiguratorTreeNodeAction[]
            {
                new NewChildTreeNodeAction(ch.AlraBex.Lantaria.Configuration.BasicMath.ConfigurationNodeTypeProvider.ScalarDataEntity,
                    new Guid("{9FB4526D-963F-487a-9611-F05EEDCE4B61}"),
                    CreateNodeFromNewScalarDataEntity, CreateNodeFromPastScalarDataEntity)
            };
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(ProcessingBlockPane) };
        }

        /// <summary>
        /// Nodes of any other type are ignored without notice.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            if (node is ScalarDataEntityTreeNode treeNode)
            {
                // The child is taken off the list and detached before listeners are told, so they
                // see the tree already without it.
                this.m_children.Remove(treeNode);
                treeNode.Parent = null;
                this.NotifyChildRemoved(treeNode);
            }
        }

        #region Action Handler methods

        /// <summary>
        /// Action handler method called when the past action is triggered. This method expects the argument passed to be a DataEntity.
        /// </summary>
        /// <param name="sender">The NewChildTreeNodeAction that triggered the action.</param>
        /// <param name="parentNode">The configurator tree node that is expected to receive same kind of datas as the configuration node belonging to the cell passed as argument.</param>
        /// <param name="configurationNode">The configuration node.</param>
        /// <param name="factory">The tree factory.</param>
        /// <returns></returns>
        protected IConfiguratorTreeNode CreateNodeFromPastScalarDataEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // Pasted content must be a scalar data entity; it is added to the block before its
            // tree node is built.
            if (configurationNode is ScalarDataEntity dataEntity == false)
            {
                throw new ArgumentException("configurationNode is not of expected type", "configurationNode");
            }

            Object.Entities.Add(dataEntity);

            return CreateScalarDataEntityTreeNode(dataEntity,
                factory);
        }

        private IConfiguratorTreeNode CreateNodeFromNewScalarDataEntity(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            var entity = new ScalarDataEntity();

            // The entity goes into the block first so that the sort index below counts it. For
            // example, with two existing entities the new one gets index 3.
            Object.Entities.Add(entity);

            entity.Name = sender.GetCreatedObjectName(this);
            // If no preferred physical quantity exists, the output quantity stays null.
            entity.OutputPhysicalQuantity = PhysicalQuantity.PreferredPhysicalQuantities.FirstOrDefault();
            entity.SortIndex = Object.Entities.Count;

            return CreateScalarDataEntityTreeNode(entity,
                factory);
        }

        /// <summary>
        /// Creates a scalar data entity tree node.
        /// </summary>
        /// <param name="entity">The scalar data entity.</param>
        /// <param name="factory">The tree factory.</param>
        /// <returns></returns>
        private ScalarDataEntityTreeNode CreateScalarDataEntityTreeNode(ScalarDataEntity entity, IConfiguratorTreeFactory factory)
        {
            // The graph factory returns the existing graph node for the entity if there is one,
            // otherwise it creates one with this builder.
            var scalarDataEntityTreeNode = new ScalarDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(entity, e => new ScalarDataEntityGraphNode(e)), factory);
            m_children.Add(scalarDataEntityTreeNode);
            scalarDataEntityTreeNode.Parent = this;
            // The child is listed and parented before the add notification is raised.
            NotifyChildAdded(scalarDataEntityTreeNode);
            return scalarDataEntityTreeNode;
        }

        #endregion Action Handler methods
    }
}
