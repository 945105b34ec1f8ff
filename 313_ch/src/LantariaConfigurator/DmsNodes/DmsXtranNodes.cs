using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LantariaConfigurator.DmsNodes;

#region DmsXtranInputChannelsTreeNode

/// <summary>
/// Tree node corresponding to the DmsXtranInputChannel.
/// </summary>
class DmsXtranInputChannelsTreeNode
  : HierarchicalTreeNode<XtranModuleGraphNode, DmsXtranModule, DmsXtranModuleTreeNode>
{
  #region Constructors

  /// <summary>
  /// Initializes a new instance of the 
  /// <see cref="DmsXtranInputChannelsTreeNode"/> class.
  /// </summary>
  /// <param name="graphNode">Corresponding graph node of this tree node.
  /// </param>
  /// <param name="factory">Factory of tree nodes.</param>
  public DmsXtranInputChannelsTreeNode(
      XtranModuleGraphNode graphNode
    , IConfiguratorTreeFactory factory)
    : base(graphNode, ConfigurationView.Hardware, factory)
  {
    // The list is sized to the module's channel count, because the loop below adds exactly one
    // tree node per channel through the Create...TreeNode helpers.
    this.m_inputChannelNodes = new List<IDmsXtranInputChannelTreeNode>(
        graphNode.ConfigurationObject.InputChannels.Count);
    // Tree nodes are built in the module's channel order, and GetChildren returns them in that
    // same order.
    foreach (DmsXtranInputChannel inputchannel in graphNode.ConfigurationObject.InputChannels)
    {
      // branch over the different possible input channels
      if (inputchannel is DmsXtranDynamicInputChannel)
      {
        // Add dynamic channel tree node
        this.CreateDynamicInputChannelTreeNode((DmsXtranDynamicInputChannel)inputchannel, factory);
      }
      else if (inputchannel is DmsXtranTachoInputChannel)
      {
        // Add tacho channel tree node
        this.CreateTachoInputChannelTreeNode((DmsXtranTachoInputChannel)inputchannel, factory);
      }
      else if (inputchannel is DmsXtranDcInputChannel)
      {
        // Add DC channel tree node
        CreateDcInputChannelTreeNode((DmsXtranDcInputChannel)inputchannel, factory);
      }
      else
      {
        // Each channel type must have a branch here and a matching case in RemoveChildNode. An
        // unhandled channel type makes the whole node fail to construct.
        throw new NotSupportedException();
      }
    }
  }

  #endregion Constructors

  #region ConfiguratorTreeNode overrides

  /// <summary>
  /// Gets the name of this node.
  /// </summary>
  public override String Name
  {
    get { return Resources.Grp_Title_DmsXtranInputChannels; }
  }

  /// <summary>
  /// Determines whether this node is visible in the node gallery.
  /// </summary>
  public override Boolean IsVisibleInGallery
  {
    get { return false; }
  }

  /// <summary>
  /// Determines whether this node should be as the main node in e.g. a document window.
  /// </summary>
  public override Boolean IsMainNode
  {
    get { return false; }
  }

  /// <summary>
  /// Determines <strong>Sort Index</strong> value of this node.
  /// </summary>
  public override Int32 SortIndex
  {
    // Sort index 1 places this group relative to its sibling groups under the module node.
    get { return 1; }
  }

  /// <summary>
  /// Determines whether this node can be removed from logical tree or not.
  /// </summary>
  public override Boolean IsFixedNode
  {
    // The channel group is fixed, so it cannot be removed on its own; only its channel children
    // come and go.
    get { return true; }
  }

  #endregion

  #region HierarchicalTreeNode overrides

  /// <summary>
  /// Removes the specified child node from this node if it is a child node.
  /// </summary>
  /// <param name="node">Child node to remove.</param>
  public override void RemoveChildNode(IHierarchicalTreeNode node)
  {
    // Any node that is not one of the three channel tree node types is ignored without error and
    // stays in the list.
    switch (node)
    {
      case DmsXtranDynamicInputChannelConcreteNode inputChannel:
        // The node is taken out of the list before its Parent is cleared and the removal is
        // announced, so listeners no longer see it among the children.
        m_inputChannelNodes.Remove(inputChannel);
        inputChannel.Parent = null;
        this.NotifyChildRemoved(inputChannel);
        break;
      case DmsXtranTachoInputChannelTreeNode tachoChannel:
        m_inputChannelNodes.Remove(tachoChannel);
        tachoChannel.Parent = null;
        NotifyChildRemoved(tachoChannel);
        break;
      case DmsXtranDcInputChannelTreeNode dcChannel:
        m_inputChannelNodes.Remove(dcChannel);
        dcChannel.Parent = null;
        NotifyChildRemoved(dcChannel);
        break;
    }
  }

  /// <summary>
  /// Gets the children of this hierarchical node.
  /// If no children are present, the enumerable is empty.
  /// </summary>
  /// <typeparam name="TChild">Type of children nodes to return.</typeparam>
  /// <returns>Children of this object.</returns>
  protected override IEnumerable<TChild> GetChildren<TChild>()
  {
    // Cast throws InvalidCastException on enumeration if TChild is not implemented by every stored
    // channel node.
    return this.m_inputChannelNodes.Cast<TChild>();
  }

  #endregion

  #region TreeNodeBase overrides

  /// <summary>
  /// Retrieves the pane types associated to this node.
  /// </summary>
  /// <returns>Returns the pane type.</returns>
  protected override Type[] GetPaneTypes()
  {
    return new Type[] { typeof(DmsXtranInputChannelsPane) };
  }

  #endregion

  #region ConfiguratorTreeNode overrides

  /// <summary>
  /// Build the actions to apply on this node.
  /// </summary>
  /// <returns>Returns the node actions.</returns>
  protected override IConfiguratorTreeNodeAction[] BuildActions()
  {
    // Each Guid identifies its action and must stay the same across builds. The dynamic channel
    // action, unlike the other two, passes no default-name resource.
    return new IConfiguratorTreeNodeAction[]
    {
      new NewChildTreeNodeAction(
          DmsConfigurationNodeTypeProvider.DmsXtranDynamicInputChannel,
          new Guid("{90BC9B1D-0D9E-48E0-AE56-0819907F42C5}"),
          CreateNodeFromNewDynamicInputChannel,
          CreateNodeFromPastDynamicInputChannel),
      new NewChildTreeNodeAction(
          DmsConfigurationNodeTypeProvider.DmsXtranTachoInputChannel,
          new Guid("{9F40AE80-A4C0-4B8C-927B-B78B41E4C197}"),
          CreateNodeFromNewTachoInputChannel,
          CreateNodeFromPastTachoInputChannel,
          () => Resources.NewXtranTachoInputChannel),
      new NewChildTreeNodeAction(
          DmsConfigurationNodeTypeProvider.DmsXtranDcInputChannel
        , new Guid("{0F8CEEDD-617E-4E73-97BB-6356A95F8CFE}")
        , this.CreateNodeFromNewDcInputChannel
        , this.CreateNodeFromPastDcInputChannel
        , () => Resources.NewXtranDcInputChannel),
    };
  }

  #region Input Channel Implemetations

  #region Dynamic Input Channel

  private IConfiguratorTreeNode CreateNodeFromPastDynamicInputChannel(
      NewChildTreeNodeAction sender,
      IConfiguratorTreeNode parentnode,
      IConfigurationNode configurationNode,
      IConfiguratorTreeFactory factory)
  {
    // Paste hands in the copied object as a plain configuration node. Any other channel kind is
    // rejected before anything is added to the module.
    var inputChannelConfigurationObject = configurationNode as DmsXtranDynamicInputChannel;
    if (inputChannelConfigurationObject is null)
      throw new ArgumentException(
          "Cannot create Dynamic input channel tree node from non Dynamic input channel configuration object."
        , nameof(configurationNode));
    // A pasted channel keeps its own name and input id. Nothing here checks them against channels
    // already in the module, so a paste can duplicate an existing input.
    this.Object.InputChannels.Add(inputChannelConfigurationObject);
    return this.CreateDynamicInputChannelTreeNode(inputChannelConfigurationObject, factory);
  }

  private IConfiguratorTreeNode CreateNodeFromNewDynamicInputChannel(
      NewChildTreeNodeAction sender,
      IWin32Window guiowner,
      IConfiguratorTreeNode parentnode,
      IConfiguratorTreeFactory factory)
  {
    // This check runs before any configuration object is created, so nothing is left half-added
    // when the module is missing. The tacho and DC creators have no such check.
    if (this.Object is null)
      throw new InvalidOperationException("Cannot create node on no configuration object.");

    // Only Input_A and Input_B are ever chosen here: a module with no dynamic channel gets
    // Input_A, and one whose first dynamic channel is Input_A gets Input_B.
    var firstFreeInputId = DmsXtranDynamicInputId.Channel1;

    // Despite the name, this takes the first dynamic channel in list order, not the highest id. If
    // that first channel uses Input_B, the new channel gets Input_A regardless of any other
    // dynamic channels.
    var highestInputIdInUse = this.Object.InputChannels.OfType<DmsXtranDynamicInputChannel>().FirstOrDefault();

    // A first dynamic channel on any id other than Input_A leaves the default Input_A in place.
    if (highestInputIdInUse is not null && highestInputIdInUse.InputId == DmsXtranDynamicInputId.Channel1)
      firstFreeInputId = DmsXtranDynamicInputId.Channel2;

    var inputChannelConfigurationObject = new DmsXtranDynamicInputChannel
    {
      InputId = firstFreeInputId
    };

    // The channel is added to the module before naming, so the generated default name is computed
    // while this node's module already holds the new channel.
    this.Object.InputChannels.Add(inputChannelConfigurationObject);
    // The name is assigned after the Add, so the channel sits in the module for a moment with no
    // name.
    inputChannelConfigurationObject.Name = sender.GetCreatedObjectName(this);
    return this.CreateDynamicInputChannelTreeNode(inputChannelConfigurationObject, factory);
  }

  private DmsXtranDynamicInputChannelConcreteNode CreateDynamicInputChannelTreeNode(
      DmsXtranDynamicInputChannel inputChannel
    , IConfiguratorTreeFactory factory)
  {
    // The graph node comes from ConfiguratorGraphFactory.GetNode, with a new graph node built by
    // the lambda when GetNode calls it.
    var inputChannelTreeNode = new DmsXtranDynamicInputChannelConcreteNode(ConfiguratorGraphFactory.GetNode(inputChannel, e => new XtranDynamicInputChannelGraphNode(e)), factory);
    // This shows the order every Create...TreeNode helper follows: add to the list, set Parent,
    // then notify. Listeners are therefore told only once the node is already reachable as a
    // child.
    this.m_inputChannelNodes.Add(inputChannelTreeNode);
    inputChannelTreeNode.Parent = this;
    this.NotifyChildAdded(inputChannelTreeNode);
    return inputChannelTreeNode;
  }

  #endregion Dynamic Input Channel

  #region Tacho Input Channel

  protected IConfiguratorTreeNode CreateNodeFromPastTachoInputChannel(
    NewChildTreeNodeAction sender,
    IConfiguratorTreeNode parentNode,
    IConfigurationNode configurationNode,
    IConfiguratorTreeFactory factory)
  {
    // Create tacho input channel
    var inputChannelConfigurationObject = configurationNode as DmsXtranTachoInputChannel;
    if (inputChannelConfigurationObject is null)
      throw new ArgumentException(
          "Cannot create Tacho input channel tree node from non Tacho input channel configuration object."
        , nameof(configurationNode));

    // The channel is added to the module before its tree node, which keeps the module list and the
    // tree node list in the same order.
    this.Object.InputChannels.Add(inputChannelConfigurationObject);
    return this.CreateTachoInputChannelTreeNode(inputChannelConfigurationObject, factory);
  }

  private IConfiguratorTreeNode CreateNodeFromNewTachoInputChannel(
      NewChildTreeNodeAction sender,
      IWin32Window guiowner,
      IConfiguratorTreeNode parentnode,
      IConfiguratorTreeFactory factory)
  {
    var inputChannelConfigurationObject = new DmsXtranTachoInputChannel();
    // No input id is chosen for tacho channels, so the object keeps its constructor defaults apart
    // from the generated name.
    this.Object.InputChannels.Add(inputChannelConfigurationObject);
    inputChannelConfigurationObject.Name = sender.GetCreatedObjectName(this);
    return this.CreateTachoInputChannelTreeNode(inputChannelConfigurationObject, factory);
  }

  private DmsXtranTachoInputChannelTreeNode CreateTachoInputChannelTreeNode(
        DmsXtranTachoInputChannel inputChannel
      , IConfiguratorTreeFactory factory)
  {
    var inputChannelTreeNode = new DmsXtranTachoInputChannelTreeNode(ConfiguratorGraphFactory.GetNode(inputChannel, e => new XtranTachoInputChannelGraphNode(e)), factory);
    this.m_inputChannelNodes.Add(inputChannelTreeNode);
    inputChannelTreeNode.Parent = this;
    this.NotifyChildAdded(inputChannelTreeNode);
    return inputChannelTreeNode;
  }

  #endregion Tacho Input Channel

  #region DC Input Channel

  protected IConfiguratorTreeNode CreateNodeFromPastDcInputChannel(
    NewChildTreeNodeAction sender,
    IConfiguratorTreeNode parentNode,
    IConfigurationNode configurationNode,
    IConfiguratorTreeFactory factory)
  {
    var inputChannelConfigurationObject = configurationNode as DmsXtranDcInputChannel;
    if (inputChannelConfigurationObject is null)
      throw new ArgumentException(
          "Cannot create DC input channel tree node from non DC input channel configuration object."
        , nameof(configurationNode));
    this.Object.InputChannels.Add(inputChannelConfigurationObject);
    return this.CreateDcInputChannelTreeNode(inputChannelConfigurationObject, factory);
  }

  private IConfiguratorTreeNode CreateNodeFromNewDcInputChannel(
      NewChildTreeNodeAction sender,
      IWin32Window guiowner,
      IConfiguratorTreeNode parentnode,
      IConfiguratorTreeFactory factory)
  {
    var inputChannelConfigurationObject = new DmsXtranDcInputChannel();
    // As with tacho channels, only the name is set after the new channel is added to the module.
    this.Object.InputChannels.Add(inputChannelConfigurationObject);
    inputChannelConfigurationObject.Name = sender.GetCreatedObjectName(this);
    return this.CreateDcInputChannelTreeNode(inputChannelConfigurationObject, factory);
  }

  private DmsXtranDcInputChannelTreeNode CreateDcInputChannelTreeNode(DmsXtranDcInputChannel inputChannel, IConfiguratorTreeFactory factory)
  {
    var inputChannelTreeNode = new DmsXtranDcInputChannelTreeNode(ConfiguratorGraphFactory.GetNode(inputChannel, e => new XtranDcInputChannelGraphNode(e)), factory);
    this.m_inputChannelNodes.Add(inputChannelTreeNode);
    inputChannelTreeNode.Parent = this;
    this.NotifyChildAdded(inputChannelTreeNode);
    return inputChannelTreeNode;
  }

  #endregion DC Input Channel

  #endregion Input Channel Implemetations

  #endregion

  #region Fields

  private readonly List<IDmsXtranInputChannelTreeNode> m_inputChannelNodes;

  #endregion Fields
}

/// <summary>
/// Tree node corresponding to the DMS XTran tacho input channel.
/// </summary>
class DmsXtranTachoInputChannelTreeNode
  : HierarchicalTreeNode<XtranTachoInputChannelGraphNode, DmsXtranTachoInputChannel, DmsXtranInputChannelsTreeNode>
  , IDmsXtranInputChannelTreeNode
{
  #region Constructors

  /// <summary>
  /// Initializes a new instance of the 
  /// <see cref="DmsXtranTachoInputChannelTreeNode"/> class.
  /// </summary>
  /// <param name="graphNode">Corresponding graph node of this tree node.</param>
  /// <param name="factory">Factory of tree nodes.</param>
  public DmsXtranTachoInputChannelTreeNode(XtranTachoInputChannelGraphNode graphNode, IConfiguratorTreeFactory factory)
    : base(graphNode, ConfigurationView.Hardware, factory)
  {
  }

  #endregion Constructors

  #region HierarchicalTreeNode overrides

  /// <summary>
  /// Tacho channels opt into the base class's older name binding, which the other channel node
  /// types shown here do not override.
  /// </summary>
  protected override Boolean UseOldNameBinding
  {
    get { return true; }
  }

  #endregion

  #region TreeNodeBase overrides

  /// <summary>
  /// Retrieves the pane types associated to this node.
  /// </summary>
  /// <returns>Returns the pane type.</returns>
  protected override Type[] GetPaneTypes()
  {
    return new[] { typeof(DmsXtranTachoInputChannelPane) };
  }

  #endregion

  #region ConfiguratorTreeNode overrides

  /// <summary>
  /// Determines <strong>Sort Index</strong> value of this node.
  /// </summary>
  public override Int32 SortIndex
  {
    get { return 1; }
  }

  #endregion
}

/// <summary>
/// Tree node corresponding to the DMS XTran advanced logical function.
/// </summary>
class DmsXtranAdvLgFunctionTreeNode
  : HierarchicalTreeNode
    <XtranAdvancedLogicalFunctionGraphNode, DmsXtranAdvancedLogicalFunction, DmsXtranLogicalFunctionsTreeNode>
{
  #region Constructors

  /// <summary>
  /// Initializes a new instance of the 
  /// <see cref="DmsXtranAdvLgFunctionTreeNode"/> class.
  /// </summary>
  /// <param name="graphNode">Corresponding graph node of this tree node
  /// </param>
  /// <param name="factory">Factory of tree nodes.</param>
  public DmsXtranAdvLgFunctionTreeNode(XtranAdvancedLogicalFunctionGraphNode graphNode, IConfiguratorTreeFactory factory)
    : base(graphNode, ConfigurationView.Hardware, factory)
  {
  }

  #endregion Constructors

  #region TreeNodeBase overrides

  /// <summary>
  /// Retrieves the pane types associated to this node.
  /// </summary>
  /// <returns>Returns the pane type.</returns>
  protected override Type[] GetPaneTypes()
  {
    // The advanced and basic logical functions both open the same DmsLogicalFunctionPane.
    return new[] { typeof(DmsLogicalFunctionPane) };
  }

  #endregion

  #region ConfiguratorTreeNode overrides

  /// <summary>
  /// Determines <strong>Sort Index</strong> value of this node.
  /// </summary>
  public override Int32 SortIndex
  {
    // Sort index 2 places advanced functions after basic functions, which use 1.
    get { return 2; }
  }

  #endregion
}

/// <summary>
/// Tree node corresponding to the DMS XTran basic logical function.
/// </summary>
class DmsXtranBasicLogFunctionTreeNode
  : HierarchicalTreeNode
    <XtranBasicLogicalFunctionGraphNode, DmsXtranBasicLogicalFunction, DmsXtranLogicalFunctionsTreeNode>
{
  #region Constructors

  /// <summary>
  /// Initializes a new instance of the 
  /// <see cref="DmsXtranBasicLogFunctionTreeNode"/> class.
  /// </summary>
  /// <param name="graphNode">Corresponding graph node of this tree node
  /// </param>
  /// <param name="factory">Factory of tree nodes.</param>
  public DmsXtranBasicLogFunctionTreeNode(XtranBasicLogicalFunctionGraphNode graphNode, IConfiguratorTreeFactory factory)
    : base(graphNode, ConfigurationView.Hardware, factory)
  {
  }

  #endregion Constructors

  #region TreeNodeBase overrides

  /// <summary>
  /// Retrieves the pane types associated to this node.
  /// </summary>
  /// <returns>Returns the pane type.</returns>
  protected override Type[] GetPaneTypes()
  {
    return new[] { typeof(DmsLogicalFunctionPane) };
  }

  #endregion

  #region ConfiguratorTreeNode overrides

  /// <summary>
  /// Determines <strong>Sort Index</strong> value of this node.
  /// </summary>
  public override Int32 SortIndex
  {
    get { return 1; }
  }

  #endregion
}

#endregion DmsXtranInputChannelsTreeNode
