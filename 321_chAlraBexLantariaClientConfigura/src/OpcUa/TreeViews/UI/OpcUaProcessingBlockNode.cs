/*
 * Represents an OPC UA processing block in the hardware configuration tree and keeps one child
 * tree node per scalar data entity in the block's Entities collection. The constructor builds the
 * first children from the entities already present, and later additions arrive through the
 * new-child and paste actions. All of these paths go through CreateScalarDataEntityTreeNode, which
 * wraps the entity in a graph node, stores the tree node in the private list, sets its parent and
 * raises the child-added notification. GetChildren exposes that list, and RemoveChildNode reverses
 * these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.TreeViews.UI
{
    internal class OpcUaProcessingBlockNode : HierarchicalTreeNode<OpcUaProcessingBlockGraphNode, OpcUaProcessingBlock, HierarchicalTreeNode>
    {
        /// <summary>
        /// Backing store for GetChildren; it holds only scalar data entity nodes, in the order they
        /// were created.
        /// </summary>
        private readonly List<OpcUaScalarDataEntityNode> _scalarDataEntityNodes;

        public OpcUaProcessingBlockNode(OpcUaProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory) :
            base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Only entries of type OpcUaScalarDataEntity get tree nodes; entities of any other
            // type in the collection are skipped.
            var dataEntities = graphNode.ConfigurationObject.Entities.OfType<OpcUaScalarDataEntity>();

            // The lazy query runs twice: once here to size the list and once in the loop below.
            _scalarDataEntityNodes = new List<OpcUaScalarDataEntityNode>(dataEntities.Count());

            foreach (var dataEntity in dataEntities)
            {
                CreateScalarDataEntityTreeNode(dataEntity, factory);
            }
        }

        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Nodes of any other type are ignored, so the call does nothing for them.
            if (node is OpcUaScalarDataEntityNode scalarDataEntityNode)
            {
                _scalarDataEntityNodes.Remove(scalarDataEntityNode);
                scalarDataEntityNode.Parent = null;
                NotifyChildRemoved(scalarDataEntityNode);
            }
        }

        /// <summary>
        /// It builds only the tree side and does not add the entity to the configuration object, so
        /// callers that create new entities add them to Entities themselves.
        /// </summary>
        public OpcUaScalarDataEntityNode CreateScalarDataEntityTreeNode(OpcUaScalarDataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            var scalarDataEntityNode = new OpcUaScalarDataEntityNode(
                Client.Configurator.Common.Services.ConfiguratorGraphFactory.GetNode(dataEntity, (e) => new OpcUaScalarDataEntityGraphNode(e)),
                factory);
            _scalarDataEntityNodes.Add(scalarDataEntityNode);

            // Parent is set before the notification so the node is already attached when listeners
            // receive it.
            scalarDataEntityNode.Parent = this;

            NotifyChildAdded(scalarDataEntityNode);

            return scalarDataEntityNode;
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(OpcUaProcessingBlockPane) };
        }

        /// <summary>
        /// Each stored node is cast to TChild lazily, so an incompatible TChild makes enumeration
        /// throw InvalidCastException.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            return _scalarDataEntityNodes.Cast<TChild>();
        }

        /// <summary>
        /// Offers three actions: create or paste-create a scalar data entity, paste a data entity,
        /// and paste text-and-bool formatting, each identified by its fixed Guid.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return (new List<IConfiguratorTreeNodeAction> {
                new NewChildTreeNodeAction(
                OpcUaConfigurationNodeTypeProvider.OpcUaScalarDataEntity,
                new Guid("CC859E72-D574-4AF9-B792-D0BA10084C10"), CreateNodeFromNewDataEntity, CreateNodeFromPastDataEntity
                )
                , 
                new PasteDataEntityTreeNodeAction(
                new Guid("9731F7F3-C3DA-46E5-AFC9-2399D668F2F6"), false,Object,(dataEntity,factory) => 
                {
                    CreateScalarDataEntityTreeNode((OpcUaScalarDataEntity)dataEntity, factory);

                    // Marks the configuration as modified once the pasted entity has its tree
                    // node.
                    Helper.HasChanges = true;
                }
                ), 
                new PasteTextAndBoolFormattingTextDataEntityTreeNodeAction(
                    new Guid("64082BCB-8D4F-43BC-8066-1802E817C3A7"), false, Object)
                }).ToArray();
        }

        /// <summary>
        /// Anything that is not an OpcUaScalarDataEntity, null included, is rejected with an
        /// ArgumentException; an accepted entity is added to Entities before the change flag is set
        /// and its tree node is built.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastDataEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            var dataEntity = configurationNode as OpcUaScalarDataEntity;
            if(dataEntity == null) throw new ArgumentException("The configurationNode must not be null!", "configurationNode");

            Object.Entities.Add(dataEntity);

            Helper.HasChanges = true;
            return CreateScalarDataEntityTreeNode(dataEntity, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromNewDataEntity(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            var dataEntity = new OpcUaScalarDataEntity();
            Object.Entities.Add(dataEntity);
            // The name is requested from the action for this parent after the entity is already in
            // Entities.
            dataEntity.Name = sender.GetCreatedObjectName(this);

            Helper.HasChanges = true;
            return CreateScalarDataEntityTreeNode(dataEntity, factory);
        }
    }
}
