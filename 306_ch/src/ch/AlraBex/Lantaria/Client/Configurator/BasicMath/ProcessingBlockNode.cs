/*
 * Tree node for a processing block that mirrors the block's Entities list as ScalarDataEntityNode
 * children. The constructor builds a child for each entity already in the block. The new-child
 * action either creates a fresh ScalarDataEntity or adopts a pasted one. Both paths add the entity
 * to the block and then go through CreateScalarDataEntityTreeNode, which records the child, sets
 * its Parent and raises the child-added notification. RemoveChildNode undoes the tree-side steps
 * in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath
{
    class ProcessingBlockNode : XmlChildHierarchicalTreeNode<ProcessingBlockGraphNode, ProcessingBlock>
    {
        /// <summary>
        /// Holds the child tree nodes in the order they were created; GetChildren serves the tree
        /// from this list, not from the block's Entities.
        /// </summary>
        private readonly List<ScalarDataEntityNode> m_children;

        public override bool IsVisibleInGallery
        {
            get { return true; }
        }

        public ProcessingBlockNode(ProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            m_children = new List<ScalarDataEntityNode>();

            foreach (var dataEntity in graphNode.ConfigurationObject.Entities)
            {
                // Only scalar entities are supported; an entity of any other data type makes the
                // constructor throw NotSupportedException, so no node is built for such a block.
                if (dataEntity.DataType == Lantaria.Common.Configuration.DataType.Scalar)
                {
                    CreateScalarDataEntityTreeNode((ScalarDataEntity)dataEntity, factory);
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        protected override IEnumerable<T> GetChildren<T>()
        {
            // Cast<T> is lazy, so an incompatible T only throws InvalidCastException when the
            // result is enumerated.
            return m_children.Cast<T>();
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // A single action offers scalar data entities as children; the first callback handles
            // a newly created entity and the second a pasted configuration node.
            return new IConfiguratorTreeNodeAction[]
            {
                new NewChildTreeNodeAction(
                    ch.AlraBex.Lantaria.Configuration.BasicMath.ConfigurationNodeTypeProvider.ScalarDataEntity,
                    Guid.Parse("FE6549F6-3C83-49D6-9CA9-84A7E737E160"),
                    CreateNodeFromNewScalarDataEntity,
                    CreateNodeFromPastScalarDataEntity)
            };
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(ProcessingBlockPane) };
        }


        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Nodes that are not ScalarDataEntityNode are ignored silently. Only the tree side
            // changes here; this method does not touch the block's Entities list.
            ScalarDataEntityNode scalarDataEntityNode = node as ScalarDataEntityNode;

            if (scalarDataEntityNode != null)
            {
                this.m_children.Remove(scalarDataEntityNode);
                // Parent is cleared before the notification so listeners already see the node as
                // detached.
                scalarDataEntityNode.Parent = null;
                this.NotifyChildRemoved(scalarDataEntityNode);
            }
        }

        /// <summary>
        /// A pasted node must be a ScalarDataEntity, otherwise ArgumentException is thrown before
        /// anything changes. The entity joins the block's Entities before its tree node is built.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastScalarDataEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            ScalarDataEntity dataEntity = configurationNode as ScalarDataEntity;

            if (dataEntity == null)
            {
                throw new ArgumentException(Properties.Resources.Error_InvalidConfigurationNode, "configurationNode");
            }

            this.Object.Entities.Add(dataEntity);

            return this.CreateScalarDataEntityTreeNode(dataEntity, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromNewScalarDataEntity(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            ScalarDataEntity scalarData = new ScalarDataEntity();
            this.Object.Entities.Add(scalarData);

            scalarData.Name = sender.GetCreatedObjectName(this);
            // Picks the first preferred physical quantity, or null when that list is empty.
            scalarData.OutputPhysicalQuantity = PhysicalQuantity.PreferredPhysicalQuantities.FirstOrDefault();
            // SortIndex is the count after the Add, so it is 1-based: the first entity in an empty
            // block gets 1 and the third gets 3.
            scalarData.SortIndex = this.Object.Entities.Count;

            return CreateScalarDataEntityTreeNode(scalarData, factory);
        }

        private ScalarDataEntityNode CreateScalarDataEntityTreeNode(ScalarDataEntity entity, IConfiguratorTreeFactory factory)
        {
            // Asks ConfiguratorGraphFactory for the entity's graph node and passes the constructor
            // to use if one has to be built.
            var node = new ScalarDataEntityNode(ConfiguratorGraphFactory.GetNode(entity, e => new ScalarDataEntityGraphNode(e)), factory);
            this.m_children.Add(node);
            node.Parent = this;
            // The notification comes last, after the node is in m_children and has its Parent, so
            // handlers see a fully attached child.
            this.NotifyChildAdded(node);

            return node;
        }
    }
}
