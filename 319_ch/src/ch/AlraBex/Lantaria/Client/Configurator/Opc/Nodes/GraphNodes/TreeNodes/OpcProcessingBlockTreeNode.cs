/*
 * Builds the tree level under an OPC processing block, with a child node for each of its data
 * entities. The constructor creates nodes for the entities the block already holds. The public
 * CreateDataEntityTreeNode is the single path that appends to the child list, sets Parent and
 * raises the add notification; the device node calls it for entities found by browsing. The new
 * and paste handlers add the entity to the block's Entities and set Helper.HasChanges before
 * creating its node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Opc.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Opc.GUI.Opc.TreeNodeActions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Opc;
using LantariaRes = ch.AlraBex.Lantaria.Client.Configurator.Opc.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Nodes.GraphNodes.TreeNodes
{
  internal class OpcProcessingBlockTreeNode : HierarchicalTreeNode<OpcProcessingBlockXmlGraphNode, OpcProcessingBlock, HierarchicalTreeNode>
  {
    protected override bool UseOldNameBinding
    {
      get
      {
        return true;
      }
    }

    private readonly List<OpcDataEntityTreeNode> _dataEntityNodes;

    public OpcProcessingBlockTreeNode(OpcProcessingBlockXmlGraphNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
      // The list is sized from Entities.Count and must be assigned before the loop, since
      // CreateDataEntityTreeNode appends to it.
      _dataEntityNodes = new List<OpcDataEntityTreeNode>(graphNode.ConfigurationObject.Entities.Count);
      foreach (var opcDataEntity in graphNode.ConfigurationObject.Entities)
      {
        CreateDataEntityTreeNode(opcDataEntity, factory);
      }
    }

    /// <summary>
    /// Only OpcDataEntityTreeNode children are handled; other nodes are ignored. The entity stays
    /// in the block's Entities collection.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
      var opcDataEntityTreeNode = node as OpcDataEntityTreeNode;
      if (opcDataEntityTreeNode != null)
      {
        _dataEntityNodes.Remove(opcDataEntityTreeNode);
        opcDataEntityTreeNode.Parent = null;
        NotifyChildRemoved(opcDataEntityTreeNode);
      }
    }

    /// <summary>
    /// This method does not add the entity to Object.Entities or set Helper.HasChanges. The paste
    /// and new handlers do both before calling it, and the browse callback sets HasChanges
    /// afterwards.
    /// </summary>
    public OpcDataEntityTreeNode CreateDataEntityTreeNode(OpcDataEntity dataEntity,
      IConfiguratorTreeFactory factory)
    {
      var opcDataEntityTreeNode = new OpcDataEntityTreeNode(
              ConfiguratorGraphFactory.GetNode<OpcDataEntity, OpcDataEntityXmlGraphNode>(dataEntity,
              e => new OpcDataEntityXmlGraphNode(e)), factory);
      _dataEntityNodes.Add(opcDataEntityTreeNode);
      // Parent is set before NotifyChildAdded so that listeners see a fully attached node.
      opcDataEntityTreeNode.Parent = this;

      NotifyChildAdded(opcDataEntityTreeNode);
      return opcDataEntityTreeNode;
    }

    protected override Type[] GetPaneTypes()
    {
      return new[]
        {
          typeof (OpcProcessingBlockPane),
        };
    }

    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
      // Like the device node, the cast runs lazily during enumeration.
      return _dataEntityNodes.Cast<TChild>();
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
      return new List<IConfiguratorTreeNodeAction>
        {
          new NewChildTreeNodeAction(
              OpcConfigurationNodeTypeProvider.OpcDataEntity,
              new Guid("6AB94D34-2933-4C62-B24C-6D342EEB9D79"),
              CreateNodeFromNewDataEntity,
              CreateNodeFromPastDataEntity),

          new BrowseProcessingBlockDataEntityTreeNodeAction(
            new Guid("6AB94D34-2933-4C62-B24C-6D342EEB9F8D"),
            false,
            Object,
            delegate(DataEntity dataEntity, IConfiguratorTreeFactory factory)
            {
              // The browse action must supply OpcDataEntity instances, or this cast throws
              // InvalidCastException.
              CreateDataEntityTreeNode((OpcDataEntity)dataEntity, factory);
              Helper.HasChanges = true;
            }),
          new ExportOpcConfigurationCsvTreeNodeAction(
            new Guid("897E289A-0324-40BC-8869-EF7435764F3F"),
            false,
            Object)
        }.ToArray();
    }

    private IConfiguratorTreeNode CreateNodeFromPastDataEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
      IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
      var dataEntity = configurationNode as OpcDataEntity;
      // A pasted node of another type raises ArgumentException, with the patdenode and pastenode
      // resource strings as message and parameter name.
      if (dataEntity == null)
      {
        throw new ArgumentException(LantariaRes.patdenode, LantariaRes.pastenode, null);
      }

      Object.Entities.Add(dataEntity);
      Helper.HasChanges = true;
      return CreateDataEntityTreeNode(dataEntity, factory);
    }

    private IConfiguratorTreeNode CreateNodeFromNewDataEntity(
      NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode,
      IConfiguratorTreeFactory factory)
    {
      // IsAutoNaming is turned off before the name from GetCreatedObjectName is assigned, and the
      // entity is already in Entities when that name is set.
      var dataEntity = new OpcDataEntity {IsAutoNaming = false};
      Object.Entities.Add(dataEntity);
      Helper.HasChanges = true;
      dataEntity.Name = sender.GetCreatedObjectName(this);
      return CreateDataEntityTreeNode(dataEntity, factory);
    }
  }
}
