/*
 * Keeps the configurator tree in step with a dual-shaft relative processing block. The constructor
 * builds child tree nodes for the entities already on the block, and three new-child actions add
 * more later. Every child passes through one of three Create...TreeNode helpers, which wrap the
 * entity in a graph node, store the tree node in that kind's list, set its Parent and raise the
 * child-added notice. The new-entity and CreateNodeFromPast... callbacks first add the entity to
 * the block's typed collection and then call that helper. RemoveChildNode undoes only the tree
 * side, and GetChildren joins the three lists.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.TreeNodes
{
  /// <summary>
  /// Tree node for a dual-shaft relative processing block, owning one child tree node per orbit,
  /// filtered-orbit and S-elteto entity held by its configuration object.
  /// </summary>
  internal class DmsXtranDualShaftRelativeProcessingBlockTreeNode
    : HierarchicalTreeNode
      <
        DualShaftRelativeProcessingBlockGraphNode,
        DmsXtranDualShaftRelativeProcessingBlock,
        HierarchicalTreeNode
      >
      , IDmsXtranDualShaftRelativeProcessingBlockTreeNode
  {
    /// <summary>
    /// Child tree nodes for orbit entities, filled only by CreateOrbitDataEntityTreeNode and
    /// emptied by RemoveChildNode; GetChildren lists these first.
    /// </summary>
    private readonly List<DmsXtranOrbitDataEntityTreeNode> _orbitTreeNodes = new List<DmsXtranOrbitDataEntityTreeNode>();
    /// <summary>
    /// Child tree nodes for filtered-orbit entities; GetChildren lists them after the orbit nodes.
    /// </summary>
    private readonly List<DmsXtranFilteredOrbitDataEntityTreeNode> _filteredOrbitTreeNodes = new List<DmsXtranFilteredOrbitDataEntityTreeNode>();
    /// <summary>
    /// Child tree nodes for SElteTo entities, despite the sMax name; GetChildren lists them last.
    /// </summary>
    private readonly List<DmsXtranSElteToEntityTreeNode> _sMaxTreeNodes = new List<DmsXtranSElteToEntityTreeNode>();

    public DmsXtranDualShaftRelativeProcessingBlockTreeNode
    (
      DualShaftRelativeProcessingBlockGraphNode graphNode,
      IConfiguratorTreeFactory factory
    )
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
      // Builds the children from the entities already on the configuration object: SElteTo
      // entities first, then orbit, then filtered orbit. Each helper raises the child-added
      // notice, so these notices fire during construction in that order, while the order
      // GetChildren returns is fixed separately.
      foreach
      (
        DmsXtranSElteToEntity dataEntity in
        GraphNode
          .ConfigurationObject
          .DataEntities
          .OfType<DmsXtranSElteToEntity>()
      )
      {
        CreateSMaxEntityTreeNode(dataEntity, factory);
      }

      foreach
      (
        DmsXtranOrbitDataEntity dataEntity in
        GraphNode
          .ConfigurationObject
          .DataEntities
          .OfType<DmsXtranOrbitDataEntity>()
      )
      {
        CreateOrbitDataEntityTreeNode(dataEntity, factory);
      }

      foreach
      (
        DmsXtranFilteredOrbitDataEntity dataEntity in
        GraphNode
          .ConfigurationObject
          .DataEntities
          .OfType<DmsXtranFilteredOrbitDataEntity>()
      )
      {
        CreateFilteredOrbitDataEntityTreeNode(dataEntity, factory);
      }
    }

    /// <summary>
    /// Constant sort key; the analog output node returns 2 and the DC input channel node returns 3.
    /// </summary>
    public override int SortIndex
    {
      get
      {
        return 5;
      }
    }

    /// <summary>
    /// Detaches a child by testing its type against the three kinds in turn; the first match is
    /// removed from its list, loses its Parent and is announced as removed. List.Remove just
    /// returns false when the node is not in the list, and the Parent reset and notice still
    /// happen. The configuration object's entity collections are not changed here.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
      DmsXtranSElteToEntityTreeNode sMaxEntityTreeNode = node as DmsXtranSElteToEntityTreeNode;
      if (sMaxEntityTreeNode != null)
      {
        _sMaxTreeNodes.Remove(sMaxEntityTreeNode);
        sMaxEntityTreeNode.Parent = null;
        NotifyChildRemoved(sMaxEntityTreeNode);

        return;
      }

      DmsXtranOrbitDataEntityTreeNode orbitEntityTreeNode = node as DmsXtranOrbitDataEntityTreeNode;
      if (orbitEntityTreeNode != null)
      {
        _orbitTreeNodes.Remove(orbitEntityTreeNode);
        orbitEntityTreeNode.Parent = null;
        NotifyChildRemoved(orbitEntityTreeNode);

        return;
      }

      DmsXtranFilteredOrbitDataEntityTreeNode filteredOrbitEntityTreeNode = node as DmsXtranFilteredOrbitDataEntityTreeNode;
      if (filteredOrbitEntityTreeNode != null)
      {
        _filteredOrbitTreeNodes.Remove(filteredOrbitEntityTreeNode);
        filteredOrbitEntityTreeNode.Parent = null;
        NotifyChildRemoved(filteredOrbitEntityTreeNode);

        return;
      }

      // Reached for a null node or for any type other than the three child kinds, since each
      // as-cast then yields null.
      throw new ArgumentException("Unknown node", "node");
    }

    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
      // Yields orbit, then filtered-orbit, then SElteTo nodes. Union also drops repeats by default
      // equality, so a node held twice appears once. Cast is lazy, so a TChild that a stored node
      // cannot be cast to throws InvalidCastException only when the result is enumerated.
      return _orbitTreeNodes.Cast<TChild>().Union(_filteredOrbitTreeNodes.Cast<TChild>()).Union(_sMaxTreeNodes.Cast<TChild>());
    }

    protected override Type[] GetPaneTypes()
    {
      return new []
      {
        typeof(DmsXtranDualShaftRelativeProcessingBlockPane),
      };
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
      // One new-child action per child kind, each with its node type, a fixed Guid, a callback
      // that creates a fresh entity, a callback that takes a given configuration node, and a
      // lambda so the caption resource is read when needed rather than now.
      return new[]
      {
        new NewChildTreeNodeAction
        (
          DmsConfigurationNodeTypeProvider.DmsXtranOrbitDataEntity,
          new Guid(0x2B6D0457, 0xCDEA, 0x4ED8, 0x95, 0x78, 0x28, 0xF9, 0xCE, 0xC2, 0xB6, 0x37),
          CreateNodeFromNewOrbitDataEntity,
          CreateNodeFromPastOrbitDataEntity,
          () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewOrbit
        ),
        new NewChildTreeNodeAction
        (
          DmsConfigurationNodeTypeProvider.DmsXtranFilteredOrbitDataEntity,
          new Guid(0xF315219C, 0x9C5B, 0x45BB, 0x82, 0x09, 0xB7, 0x9C, 0xD9, 0xB0, 0x02, 0xBC),
          CreateNodeFromNewFilteredOrbitDataEntity,
          CreateNodeFromPastFilteredOrbitDataEntity,
          () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewFilteredOrbit
        ),
        new NewChildTreeNodeAction
        (
          DmsConfigurationNodeTypeProvider.DmsXtranSElteToEntity,
          new Guid(0xA5713855, 0xC7D8, 0x4E17, 0x8E, 0x02, 0xE0, 0xB8, 0x3B, 0x74, 0x29, 0x26),
          CreateNodeFromNewSMax,
          CreateNodeFromPastSmax,
          () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSMax
        ),
      };
    }

    #region orbit entity

    /// <summary>
    /// Accepts a configuration node handed in by the action, which must be an orbit entity; null or
    /// any other type throws ArgumentException before anything changes. The entity is added to the
    /// block's orbit collection first and then given a tree node, so configuration and tree change
    /// together.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastOrbitDataEntity
    (
      NewChildTreeNodeAction sender,
      IConfiguratorTreeNode parentnode,
      IConfigurationNode configurationNode,
      IConfiguratorTreeFactory factory
    )
    {
      DmsXtranOrbitDataEntity orbitDataEntity = configurationNode as DmsXtranOrbitDataEntity;

      if (orbitDataEntity == null)
      {
        throw new ArgumentException("A DmsXtranOrbitDataEntity is needed for the New From Fast action.", "configurationNode");
      }

      Object.OrbitDataEntities.Add(orbitDataEntity);
      return CreateOrbitDataEntityTreeNode(orbitDataEntity, factory);
    }

    /// <summary>
    /// Creates a fresh orbit entity named by ConfigurationAutoNaming from an array copy of all the
    /// block's data entities, of every kind, and the action's default name. The name is chosen
    /// before the entity is added, so the new entity is not in the array it is named against.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewOrbitDataEntity
    (
      NewChildTreeNodeAction sender,
      IWin32Window guiowner,
      IConfiguratorTreeNode parentnode,
      IConfiguratorTreeFactory factory
    )
    {
      DmsXtranOrbitDataEntity dataEntity =
        new DmsXtranOrbitDataEntity()
          {
            Name =
              ConfigurationAutoNaming.GetCreatedObjectName
              (
                Object.DataEntities.ToArray(),
                sender.DefaultObjectName
              ),
          };

      DmsXtranOrbitDataEntity configurationNode = dataEntity;

      Object.OrbitDataEntities.Add(configurationNode);

      return CreateOrbitDataEntityTreeNode(configurationNode, factory);
    }

    private DmsXtranOrbitDataEntityTreeNode CreateOrbitDataEntityTreeNode
    (
      DmsXtranOrbitDataEntity dataEntity,
      IConfiguratorTreeFactory factory
    )
    {
      // ConfiguratorGraphFactory.GetNode supplies the graph node for the entity; the lambda names
      // XtranOrbitDataNode as the type to build when one has to be created. This helper is shared
      // by the constructor and both action callbacks.
      DmsXtranOrbitDataEntityTreeNode orbitDataEntityTreeNode =
        new DmsXtranOrbitDataEntityTreeNode
        (
          ConfiguratorGraphFactory.GetNode
          (
            dataEntity,
            newDataEntity => new XtranOrbitDataNode(newDataEntity)
          ),
          factory
        );

      // Stored before NotifyChildAdded runs, so GetChildren already includes the node when
      // listeners react to the notice.
      _orbitTreeNodes.Add(orbitDataEntityTreeNode);

      orbitDataEntityTreeNode.Parent = this;
      NotifyChildAdded(orbitDataEntityTreeNode);

      return orbitDataEntityTreeNode;
    }

    #endregion orbit entity

    #region filtered orbit entity

    /// <summary>
    /// Same pattern as the orbit callback: requires a filtered-orbit entity, else
    /// ArgumentException, and adds it to FilteredOrbitDataEntities before building its tree node.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastFilteredOrbitDataEntity
    (
      NewChildTreeNodeAction sender,
      IConfiguratorTreeNode parentnode,
      IConfigurationNode configurationNode,
      IConfiguratorTreeFactory factory
    )
    {
      DmsXtranFilteredOrbitDataEntity filteredOrbitDataEntity = configurationNode as DmsXtranFilteredOrbitDataEntity;

      if (filteredOrbitDataEntity == null)
      {
        throw new ArgumentException("A DmsXtranFilteredOrbitDataEntity is needed for the New From Fast action.", "configurationNode");
      }

      Object.FilteredOrbitDataEntities.Add(filteredOrbitDataEntity);
      return CreateFilteredOrbitDataEntityTreeNode(filteredOrbitDataEntity, factory);
    }

    /// <summary>
    /// As for orbits, the name is picked against all data entities of the block, then the entity
    /// goes into the filtered-orbit collection before its tree node is built.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewFilteredOrbitDataEntity
    (
      NewChildTreeNodeAction sender,
      IWin32Window guiowner,
      IConfiguratorTreeNode parentnode,
      IConfiguratorTreeFactory factory
    )
    {
      DmsXtranFilteredOrbitDataEntity dataEntity =
        new DmsXtranFilteredOrbitDataEntity()
          {
            Name =
              ConfigurationAutoNaming.GetCreatedObjectName
              (
                Object.DataEntities.ToArray(),
                sender.DefaultObjectName
              ),
          };

      DmsXtranFilteredOrbitDataEntity configurationNode = dataEntity;

      Object.FilteredOrbitDataEntities.Add(configurationNode);

      return CreateFilteredOrbitDataEntityTreeNode(configurationNode, factory);
    }

    private DmsXtranFilteredOrbitDataEntityTreeNode CreateFilteredOrbitDataEntityTreeNode
    (
      DmsXtranFilteredOrbitDataEntity dataEntity,
      IConfiguratorTreeFactory factory
    )
    {
      // Builds XtranFilteredOrbitDataNode graph nodes; storing, parenting and notifying follow the
      // orbit helper in the same order.
      DmsXtranFilteredOrbitDataEntityTreeNode filteredOrbitDataEntityTreeNode =
        new DmsXtranFilteredOrbitDataEntityTreeNode
        (
          ConfiguratorGraphFactory.GetNode
          (
            dataEntity,
            newDataEntity => new XtranFilteredOrbitDataNode(newDataEntity)
          ),
          factory
        );

      _filteredOrbitTreeNodes.Add(filteredOrbitDataEntityTreeNode);

      filteredOrbitDataEntityTreeNode.Parent = this;
      NotifyChildAdded(filteredOrbitDataEntityTreeNode);

      return filteredOrbitDataEntityTreeNode;
    }

    #endregion

    #region smax

    /// <summary>
    /// Requires an SElteTo entity, else ArgumentException; the entity joins SElteToEntities before
    /// its tree node is made.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastSmax
    (
      NewChildTreeNodeAction sender,
      IConfiguratorTreeNode parentnode,
      IConfigurationNode configurationNode,
      IConfiguratorTreeFactory factory
    )
    {
      DmsXtranSElteToEntity sElteToEntity = configurationNode as DmsXtranSElteToEntity;

      if (sElteToEntity == null)
      {
        throw new ArgumentException("A DmsXtranSElteToEntity is needed for the New From Fast action.", "configurationNode");
      }

      Object.SElteToEntities.Add(sElteToEntity);
      return CreateSMaxEntityTreeNode(sElteToEntity, factory);
    }

    /// <summary>
    /// Names the new SElteTo entity against all the block's data entities, as the other two
    /// new-entity callbacks do, then adds it and builds its node.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewSMax
    (
      NewChildTreeNodeAction sender,
      IWin32Window guiowner,
      IConfiguratorTreeNode parentnode,
      IConfiguratorTreeFactory factory
    )
    {
      DmsXtranSElteToEntity dataSElteToEntity =
        new DmsXtranSElteToEntity()
          {
            Name =
              ConfigurationAutoNaming.GetCreatedObjectName
              (
                Object.DataEntities.ToArray(),
                sender.DefaultObjectName
              ),
          };

      DmsXtranSElteToEntity configurationNode = dataSElteToEntity;

      Object.SElteToEntities.Add(configurationNode);

      return CreateSMaxEntityTreeNode(configurationNode, factory);
    }

    private DmsXtranSElteToEntityTreeNode CreateSMaxEntityTreeNode
    (
      DmsXtranSElteToEntity dataEntity,
      IConfiguratorTreeFactory factory
    )
    {
      // Wraps the entity in an SElteToEntityGraphNode through the graph factory; the tree node
      // then goes into _sMaxTreeNodes before its Parent is set and the added notice is raised.
      DmsXtranSElteToEntityTreeNode sElteToEntityTreeNode =
        new DmsXtranSElteToEntityTreeNode
        (
          ConfiguratorGraphFactory.GetNode
          (
            dataEntity,
            newDataEntity => new SElteToEntityGraphNode(newDataEntity)
          ),
          factory
        );

      _sMaxTreeNodes.Add(sElteToEntityTreeNode);

      sElteToEntityTreeNode.Parent = this;
      NotifyChildAdded(sElteToEntityTreeNode);

      return sElteToEntityTreeNode;
    }

    #endregion smax
  }
}
