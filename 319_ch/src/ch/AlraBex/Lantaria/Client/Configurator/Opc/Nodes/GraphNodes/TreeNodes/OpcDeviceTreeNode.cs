/*
 * Builds and maintains the configurator tree branch for one OPC device, with a child node for each
 * of its processing blocks. The constructor creates nodes for the device's active processing
 * blocks, and every later addition goes through CreateProcessingBlockTreeNode, which keeps the
 * private child list, the Parent link and the add notification in step. The new, paste and browse
 * actions first add the block to the device's ProcessingBlocks collection, then create the tree
 * node and set Helper.HasChanges. Data entities found by browsing are handed down to the matching
 * processing block node.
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
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Opc;
using LantariaRes = ch.AlraBex.Lantaria.Client.Configurator.Opc.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Nodes.GraphNodes.TreeNodes
{
  internal class OpcDeviceTreeNode : XmlChildHierarchicalTreeNode<OpcDeviceXmlGraphNode, OpcDevice>
  {
    /// <summary>
    /// Holds the child nodes that GetChildren returns; it changes only through
    /// CreateProcessingBlockTreeNode and RemoveChildNode.
    /// </summary>
    private readonly List<OpcProcessingBlockTreeNode> _processingBlockNodes;

    public OpcDeviceTreeNode(OpcDeviceXmlGraphNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
      // The list has to exist before the loop, because CreateProcessingBlockTreeNode appends to
      // it.
      _processingBlockNodes =
        new List<OpcProcessingBlockTreeNode>(graphNode.ConfigurationObject.ProcessingBlocks.ActiveElements.Count());
      foreach (var opcProcessingBlock in graphNode.ConfigurationObject.ProcessingBlocks.ActiveElements)
      {
        CreateProcessingBlockTreeNode(opcProcessingBlock, factory);
      }
    }

    /// <summary>
    /// Node types other than OpcProcessingBlockTreeNode are ignored. Only the tree bookkeeping is
    /// undone here; the device's ProcessingBlocks collection is not changed.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
      var opcProcessingBlockTreeNode = node as OpcProcessingBlockTreeNode;
      if (opcProcessingBlockTreeNode != null)
      {
        _processingBlockNodes.Remove(opcProcessingBlockTreeNode);
        opcProcessingBlockTreeNode.Parent = null;
        NotifyChildRemoved(opcProcessingBlockTreeNode);
      }
    }

    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
      // Cast is lazy, so a TChild that the stored nodes cannot be cast to throws
      // InvalidCastException only when the result is enumerated.
      return _processingBlockNodes.Cast<TChild>();
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
      return
        new List<IConfiguratorTreeNodeAction>
        {
          new NewChildTreeNodeAction(
            OpcConfigurationNodeTypeProvider.OpcProcessingBlock,
            new Guid("0BFB0ABD-5D21-4F06-A3EE-DCBDA6684838"),
            CreateNodeFromNewProcessingBlock,
            CreateNodeFromPastProcessingBlock),

          new BrowseProcessingBlockTreeNodeAction(
            new Guid("897E289A-0324-40BC-8869-EF7F435764F3"),
            false,
            delegate(ProcessingBlock processingBlock, IConfiguratorTreeFactory factory)
              {
                // The cast expects the browse action to deliver OPC blocks; any other
                // ProcessingBlock subtype throws InvalidCastException. HasChanges is set inside
                // AddProcessingBlockTreeNode.
                AddProcessingBlockTreeNode((OpcProcessingBlock) processingBlock, factory);
              },
           delegate(ProcessingBlock processingBlock, DataEntity dataEntity, IConfiguratorTreeFactory factory)
              {
                // The cast to OpcDataEntity likewise expects OPC types. Only a tree node is built
                // here; this callback itself does not add the entity to the block's Entities.
                CreateDataEntityTreeNode((OpcProcessingBlock) processingBlock, (OpcDataEntity) dataEntity, factory);
                Helper.HasChanges = true;
              },
           this.Object),
          new ExportOpcConfigurationCsvTreeNodeAction(
            new Guid("897E289A-0324-40BC-8869-EF7F43576469"),
            false,
            Object)
        }.ToArray();
    }

    protected override Type[] GetPaneTypes()
    {
      return new[]
        {
          typeof (OpcDevicePane),
        };
    }

    /// <summary>
    /// GetNode receives a lambda that wraps the block in a new OpcProcessingBlockXmlGraphNode. The
    /// node is listed and parented before NotifyChildAdded, so listeners already see it as a child.
    /// </summary>
    private OpcProcessingBlockTreeNode CreateProcessingBlockTreeNode(OpcProcessingBlock processingBlock,
      IConfiguratorTreeFactory factory)
    {
      var node = new OpcProcessingBlockTreeNode(
          ConfiguratorGraphFactory.GetNode<OpcProcessingBlock, OpcProcessingBlockXmlGraphNode>(processingBlock,
                                                                              e => new OpcProcessingBlockXmlGraphNode(e)),
          factory);
      _processingBlockNodes.Add(node);
      node.Parent = this;
      NotifyChildAdded(node);
      return node;
    }

    private void CreateDataEntityTreeNode(OpcProcessingBlock processingBlock, OpcDataEntity dataEntity, IConfiguratorTreeFactory factory)
    {
      // Single throws InvalidOperationException when no child node, or more than one, wraps an
      // object equal to processingBlock.
      var node = _processingBlockNodes.Single(pbn => pbn.Object.Equals(processingBlock));
      node.CreateDataEntityTreeNode(dataEntity, factory);
    }

    private void AddProcessingBlockTreeNode(OpcProcessingBlock processingBlock, IConfiguratorTreeFactory factory)
    {
      // The configuration collection is updated before the tree node is created, so the model and
      // the tree agree when NotifyChildAdded fires.
      Object.ProcessingBlocks.Add(processingBlock);
      CreateProcessingBlockTreeNode(processingBlock, factory);
      Helper.HasChanges = true;
    }

    private IConfiguratorTreeNode CreateNodeFromPastProcessingBlock(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
      IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
      // A pasted node that is not an OpcProcessingBlock raises ArgumentException, using the
      // patopbunode and pastenode resource strings as message and parameter name.
      var opcProcessingBlock = configurationNode as OpcProcessingBlock;
      if (opcProcessingBlock == null)
      {
        throw new ArgumentException(LantariaRes.patopbunode, LantariaRes.pastenode, null);
      }

      Object.ProcessingBlocks.Add(opcProcessingBlock);
      Helper.HasChanges = true;
      return CreateProcessingBlockTreeNode(opcProcessingBlock, factory);
    }

    private IConfiguratorTreeNode CreateNodeFromNewProcessingBlock(
      NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode,
      IConfiguratorTreeFactory factory)
    {
      var opcProcessingBlock = new OpcProcessingBlock();
      Object.ProcessingBlocks.Add(opcProcessingBlock);
      Helper.HasChanges = true;
      // The name is assigned after the block is in ProcessingBlocks and before its tree node is
      // created.
      opcProcessingBlock.Name = sender.GetCreatedObjectName(this);
      return CreateProcessingBlockTreeNode(opcProcessingBlock, factory);
    }
  }
}
