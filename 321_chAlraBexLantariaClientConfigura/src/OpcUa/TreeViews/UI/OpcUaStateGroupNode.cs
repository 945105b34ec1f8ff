/*
 * Represents an OPC UA states group in the hardware tree and keeps one child tree node per boolean
 * state entity in the group's OpcUaStateEntities collection. The constructor builds children for
 * the entities already present, and the new-child and paste actions add more later. Every path
 * ends in CreateBooleanStateEntityTreeNode, which wraps the entity in an
 * OpcUaBooleanStateEntityGraph, stores the tree node, sets its parent and raises the child-added
 * notification. GetChildren serves the stored list, and RemoveChildNode undoes the registration
 * for boolean state entity nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.TreeViews.UI
{
    internal class OpcUaStateGroupNode : HierarchicalTreeNode<OpcUaStatesGroupGraphNode, OpcUaStatesGroup, HierarchicalTreeNode>
    {
        /// <summary>
        /// Backing store for GetChildren; it holds only boolean state entity nodes, in the order
        /// they were created.
        /// </summary>
        private readonly List<OpcUaBooleanStateEntityTreeNode> _booleanStateEntityNodes;

        public OpcUaStateGroupNode(OpcUaStatesGroupGraphNode graphNode, IConfiguratorTreeFactory factory) :
            base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Only OpcUaBooleanStateEntity entries become tree nodes; other state entity types in
            // the collection are skipped.
            var booleanStateEntities = graphNode.ConfigurationObject.OpcUaStateEntities.OfType<OpcUaBooleanStateEntity>();

            // The lazy query is evaluated twice: here to size the list and again by the loop.
            _booleanStateEntityNodes = new List<OpcUaBooleanStateEntityTreeNode>(booleanStateEntities.Count());

            foreach (var booleanStateEntity in booleanStateEntities)
            {
                CreateBooleanStateEntityTreeNode(booleanStateEntity, factory);
            }
        }

        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Anything that is not a boolean state entity node, null included, leaves the list and
            // notifications untouched.
            var booleanStateEntityNode = node as OpcUaBooleanStateEntityTreeNode;
            if (booleanStateEntityNode != null)
            {
                _booleanStateEntityNodes.Remove(booleanStateEntityNode);
                booleanStateEntityNode.Parent = null;
                NotifyChildRemoved(booleanStateEntityNode);
            }
        }

        /// <summary>
        /// It only builds the tree side; adding the entity to OpcUaStateEntities is left to the
        /// caller.
        /// </summary>
        public OpcUaBooleanStateEntityTreeNode CreateBooleanStateEntityTreeNode(OpcUaBooleanStateEntity booleanStateEntity, IConfiguratorTreeFactory factory)
        {
            var booleanStateEntityNode = new OpcUaBooleanStateEntityTreeNode(
                Client.Configurator.Common.Services.ConfiguratorGraphFactory.GetNode(booleanStateEntity, (e) => new OpcUaBooleanStateEntityGraph(e)),
                factory);
            _booleanStateEntityNodes.Add(booleanStateEntityNode);

            // Parent is assigned before the notification so the node is attached when listeners
            // see it.
            booleanStateEntityNode.Parent = this;

            NotifyChildAdded(booleanStateEntityNode);

            return booleanStateEntityNode;
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(OpcUaStatesGroupPane) };
        }

        /// <summary>
        /// Nodes are cast to TChild lazily, so an incompatible TChild makes enumeration throw
        /// InvalidCastException.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            return _booleanStateEntityNodes.Cast<TChild>();
        }

        /// <summary>
        /// Offers three actions: create or paste-create a boolean state entity, paste a state
        /// entity, and paste text-and-bool formatting, each identified by its fixed Guid.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return (new List<IConfiguratorTreeNodeAction> { new NewChildTreeNodeAction(
                OpcUaConfigurationNodeTypeProvider.OpcUaBooleanStateEntity,
                new Guid("553660FD-C1A3-42A7-AC61-5C30B7F94396"), CreateNodeFromNewBooleanStateEntity, CreateNodeFromPastBooleanStateEntity
                )
                , 
                new PasteStateEntityTreeNodeAction(
                new Guid("1D31F833-7869-49D5-B655-4232E533C3CC"), false,Object,(stateEntity,factory) => 
                {
                    // The pasted entity is cast directly, so one that is not an
                    // OpcUaBooleanStateEntity makes this cast throw InvalidCastException.
                    CreateBooleanStateEntityTreeNode((OpcUaBooleanStateEntity)stateEntity, factory);
                }
                ), 
                new PasteTextAndBoolFormattingTextStateEntityTreeNodeAction(
                    new Guid("0737C422-74F7-4466-8101-C8DE9CB08963"), false,Object)
                }).ToArray();
        }

        /// <summary>
        /// Anything that is not an OpcUaBooleanStateEntity, null included, is rejected with an
        /// ArgumentException; an accepted entity is added to OpcUaStateEntities before its tree
        /// node is built.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastBooleanStateEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            var booleanStateEntity = configurationNode as OpcUaBooleanStateEntity;
            if(booleanStateEntity == null) throw new ArgumentException("The configurationNode must not be null!", "configurationNode");

            Object.OpcUaStateEntities.Add(booleanStateEntity);

            return CreateBooleanStateEntityTreeNode(booleanStateEntity, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromNewBooleanStateEntity(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            var booleanStateEntity = new OpcUaBooleanStateEntity();
            Object.OpcUaStateEntities.Add(booleanStateEntity);
            // The name comes from the action for this parent and is set after the entity has been
            // added to the collection.
            booleanStateEntity.Name = sender.GetCreatedObjectName(this);

            return CreateBooleanStateEntityTreeNode(booleanStateEntity, factory);
        }
    }
}
