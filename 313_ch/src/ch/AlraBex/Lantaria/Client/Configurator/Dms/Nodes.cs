/*
 * Tree nodes for the configurator that wrap graph nodes over Xtran configuration objects and tell
 * the editor which parameter panes to show. Three entity tree nodes are fixed to the hardware
 * view, and each has a static helper that builds a fresh entity and names it against the entities
 * of that type already in a processing block. The generic extraction node holds one child tree
 * node per data entity of its extraction. It builds those children in its constructor and keeps
 * them in m_entityNodes. Its add handlers first append an entity to the extraction's DataEntities
 * and then create and attach the matching child, so the model and the tree grow together; removal
 * detaches a child again.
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
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
  #region Nodes: TreeNodes

  /// <summary>
  /// Tree node for a filtered orbit data entity, always created in the hardware view whatever
  /// caller it has.
  /// </summary>
  internal class DmsXtranFilteredOrbitDataEntityTreeNode : HierarchicalTreeNode<XtranFilteredOrbitDataNode, DmsXtranFilteredOrbitDataEntity, HierarchicalTreeNode>, DmsXtranEntityTreeNodeBase
  {
    #region Constructors

    public DmsXtranFilteredOrbitDataEntityTreeNode(XtranFilteredOrbitDataNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// The idProvider argument is not read here. If defaultName is null or empty, the name of the
    /// entity's own type is used as the base name.
    /// </summary>
    public static DmsXtranFilteredOrbitDataEntity CreateNewConfigurationNode(DmsXtranProcessingBlock processingBlock, IIdProvider idProvider, String defaultName)
    {
      DmsXtranFilteredOrbitDataEntity entity = new DmsXtranFilteredOrbitDataEntity();

      if (String.IsNullOrEmpty(defaultName))
      {
        defaultName = entity.Type.Name;
      }
      // The names of every DmsXtranFilteredOrbitDataEntity already in the processing block are
      // passed along with the base name, so the helper can derive a name that takes the existing
      // ones into account.
      entity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processingBlock.GetEntities<DmsXtranFilteredOrbitDataEntity>().Select(d => d.Value), defaultName);

      return entity;
    }

    /// <summary>
    /// Exactly one pane type is shown when this node is selected.
    /// </summary>
    protected override Type[] GetPaneTypes()
    {
      return new Type[] { typeof(DmsXtranFilteredOrbitDataEntityPane) };
    }

    #endregion
  }
  /// <summary>
  /// Tree node over an SElteToEntityGraphNode, fixed to the hardware view like the other entity
  /// nodes.
  /// </summary>
  internal class DmsXtranSElteToEntityTreeNode : HierarchicalTreeNode<SElteToEntityGraphNode, DmsXtranSElteToEntity, HierarchicalTreeNode>, DmsXtranEntityTreeNodeBase
  {
    #region Constructors

    public DmsXtranSElteToEntityTreeNode(SElteToEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Builds a DmsXtranOrbitDataEntity and names it against the orbit data entities already in the
    /// processing block. It falls back to the entity's type name when defaultName is null or empty.
    /// </summary>
    public static DmsXtranOrbitDataEntity CreateNewConfigurationNode(DmsXtranProcessingBlock processingBlock, IIdProvider idProvider, String defaultName)
    {
      DmsXtranOrbitDataEntity entity = new DmsXtranOrbitDataEntity();

      if (String.IsNullOrEmpty(defaultName))
      {
        defaultName = entity.Type.Name;
      }
      entity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processingBlock.GetEntities<DmsXtranOrbitDataEntity>().Select(d => d.Value), defaultName);

      return entity;
    }

    protected override Type[] GetPaneTypes()
    {
      return new Type[] { typeof(DmsXtranSelteToEntityPane) };
    }

    #endregion
  }

  /// <summary>
  /// Tree node for an orbit data entity, fixed to the hardware view.
  /// </summary>
  internal class DmsXtranOrbitDataEntityTreeNode : HierarchicalTreeNode<XtranOrbitDataNode, DmsXtranOrbitDataEntity, HierarchicalTreeNode>, DmsXtranEntityTreeNodeBase
  {
    #region Constructors

    public DmsXtranOrbitDataEntityTreeNode(XtranOrbitDataNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Same steps as the other entity helpers: create the entity, choose a base name, then derive
    /// the final name from the existing DmsXtranOrbitDataEntity names in the processing block.
    /// </summary>
    public static DmsXtranOrbitDataEntity CreateNewConfigurationNode(DmsXtranProcessingBlock processingBlock, IIdProvider idProvider, String defaultName)
    {
      DmsXtranOrbitDataEntity entity = new DmsXtranOrbitDataEntity();

      if (String.IsNullOrEmpty(defaultName))
      {
        defaultName = entity.Type.Name;
      }
      entity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processingBlock.GetEntities<DmsXtranOrbitDataEntity>().Select(d => d.Value), defaultName);

      return entity;
    }

    protected override Type[] GetPaneTypes()
    {
      return new Type[] { typeof(DmsXtranOrbitDataEntityPane) };
    }

    #endregion
  }

  /// <summary>
  /// Generic tree node for an extraction of type B wrapped by graph node A. Its children are the
  /// scalar, vector, phasor and frequency-line entity nodes, one per entry in the extraction's
  /// DataEntities.
  /// </summary>
  internal class DmsXtranExtractionTreeNode<A, B> : HierarchicalTreeNode<A, B, HierarchicalTreeNode>
    where A : BaseConfiguratorGraphNode<B>
    where B : DmsXtranExtraction
  {
      #region Fields

      /// <summary>
      /// Child entity nodes in creation order; GetChildren enumerates this list. It is filled by
      /// the Create*EntityTreeNode methods and shrunk by RemoveChildNode.
      /// </summary>
      private readonly List<DmsXtranEntityTreeNodeBase> m_entityNodes;

      #endregion

      #region Properties

      /// <summary>
      /// The value depends on where the extraction hangs: main path gives 10, secondary path 20,
      /// processing block 30. The gaps of ten leave room for other indexes in between. Any other
      /// parent type throws NotSupportedException, so a new DmsXtranExtractionParentType value
      /// needs a case here.
      /// </summary>
      public override Int32 SortIndex
      {
          get
          {
              switch (this.GraphNode.ConfigurationObject.ExtractionParent.ParentType)
              {
                  case DmsXtranExtractionParentType.MainPath:
                      return 0x0A;
                  case DmsXtranExtractionParentType.SecondaryPath:
                      return 0x14;
                  case DmsXtranExtractionParentType.ProcessingBlock:
                      return 0x1E;
                  default:
                      throw new NotSupportedException();
              }
          }
      }

    protected override Boolean UseOldNameBinding
    {
      get
      {
        return true;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// The list is presized to the current entity count. Each entity is dispatched by its runtime
    /// type to the matching creator, which also links and announces the child. An entity of any
    /// type other than the four handled ones makes the constructor throw NotSupportedException.
    /// </summary>
    public DmsXtranExtractionTreeNode(A graphNode, ConfigurationView view, IConfiguratorTreeFactory factory)
      : base(graphNode, view, factory)
    {
      this.m_entityNodes = new List<DmsXtranEntityTreeNodeBase>(graphNode.ConfigurationObject.DataEntities.Count);

      foreach (DmsXtranStaticDataEntity entity in graphNode.ConfigurationObject.DataEntities)
      {
        if (entity is DmsXtranScalarDataEntity)
        {
          this.CreateScalarEntityTreeNode((DmsXtranScalarDataEntity)entity, factory);
        }
        else if (entity is DmsXtranVectorDataEntity)
        {
          this.CreateVectorEntityTreeNode((DmsXtranVectorDataEntity)entity, factory);
        }
        else if (entity is DmsXtranPhasorDataEntity)
        {
          this.CreatePhasorEntityTreeNode((DmsXtranPhasorDataEntity)entity, factory);
        }
        else if (entity is DmsXtranFrequencyLineDataEntity)
        {
          this.CreateFrequencyLineEntityTreeNode((DmsXtranFrequencyLineDataEntity)entity, factory);
        }
        else
        {
          throw new NotSupportedException();
        }
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Only the four entity node types are handled; any other node is ignored without error. For a
    /// match, the node is taken out of m_entityNodes and its Parent cleared before
    /// NotifyChildRemoved runs. The extraction's DataEntities is not touched here.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
      DmsXtranScalarDataEntityTreeNode scalarNode;
      DmsXtranVectorDataEntityTreeNode vectorNode;
      DmsXtranPhasorDataEntityTreeNode phasorNode;
      DmsXtranFrequencyLineDataEntityTreeNode frequencyLineNode;

      if ((scalarNode = (node as DmsXtranScalarDataEntityTreeNode)) != null)
      {
        this.m_entityNodes.Remove(scalarNode);
        scalarNode.Parent = null;
        this.NotifyChildRemoved(scalarNode);
      }
      else if ((vectorNode = (node as DmsXtranVectorDataEntityTreeNode)) != null)
      {
        this.m_entityNodes.Remove(vectorNode);
        vectorNode.Parent = null;
        this.NotifyChildRemoved(vectorNode);
      }
      else if ((phasorNode = (node as DmsXtranPhasorDataEntityTreeNode)) != null)
      {
        this.m_entityNodes.Remove(phasorNode);
        phasorNode.Parent = null;
        this.NotifyChildRemoved(phasorNode);
      }
      else if ((frequencyLineNode = (node as DmsXtranFrequencyLineDataEntityTreeNode)) != null)
      {
        this.m_entityNodes.Remove(frequencyLineNode);
        frequencyLineNode.Parent = null;
        this.NotifyChildRemoved(frequencyLineNode);
      }
    }

    /// <summary>
    /// Cast is lazy, so a child that is not a TChild throws InvalidCastException only when the
    /// sequence is enumerated.
    /// </summary>
    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
      return this.m_entityNodes.Cast<TChild>();
    }

    /// <summary>
    /// configurationNode must be a DmsXtranScalarDataEntity, otherwise ArgumentException is thrown
    /// before anything changes. The entity is added to the model first, then the tree node is
    /// created for it.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastScalarEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
      DmsXtranScalarDataEntity entity = configurationNode as DmsXtranScalarDataEntity;
      if (entity == null)
      {
        throw new ArgumentException(Properties.Resources.ERROR_UnableToConvert, "configurationNode");
      }

      this.Object.DataEntities.Add(entity);

      return this.CreateScalarEntityTreeNode(entity, factory);
    }

    /// <summary>
    /// The new entity is named from sender.DefaultObjectName by the scalar node's helper. It is
    /// then added to the extraction, and only after that does its child node get created.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromNewScalarEntity(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
      DmsXtranScalarDataEntity entity = DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode(this.Object, sender.DefaultObjectName);

      this.Object.DataEntities.Add(entity);

      return this.CreateScalarEntityTreeNode(entity, factory);
    }

    /// <summary>
    /// The lambda tells ConfiguratorGraphFactory how to wrap the entity in an XtranScalarDataNode.
    /// The node is added to m_entityNodes and given this as Parent before NotifyChildAdded, so it
    /// is already linked when the notification goes out.
    /// </summary>
    protected DmsXtranScalarDataEntityTreeNode CreateScalarEntityTreeNode(DmsXtranScalarDataEntity entity, IConfiguratorTreeFactory factory)
    {
      DmsXtranScalarDataEntityTreeNode node = new DmsXtranScalarDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(entity, (e) => new XtranScalarDataNode(e)), factory);
      this.m_entityNodes.Add(node);
      node.Parent = this;
      this.NotifyChildAdded(node);

      return node;
    }

    /// <summary>
    /// Vector counterpart of the scalar handler: a wrong type throws ArgumentException, otherwise
    /// the entity is added to DataEntities and then gets its child node.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastVectorEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
      DmsXtranVectorDataEntity entity = configurationNode as DmsXtranVectorDataEntity;
      if (entity == null)
      {
        throw new ArgumentException(Properties.Resources.ERROR_UnableToConvert, "configurationNode");
      }

      this.Object.DataEntities.Add(entity);

      return this.CreateVectorEntityTreeNode(entity, factory);
    }

    /// <summary>
    /// The IdProvider created here is not passed on. The entity comes from the vector node's
    /// helper, named from sender.DefaultObjectName.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromVectorEntity(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
      IIdProvider idProvider = new IdProvider();

      DmsXtranVectorDataEntity entity = DmsXtranVectorDataEntityTreeNode.CreateNewConfigurationNode(this.Object, sender.DefaultObjectName);

      this.Object.DataEntities.Add(entity);

      return this.CreateVectorEntityTreeNode(entity, factory);
    }

    /// <summary>
    /// Same link order as the scalar case, with the entity wrapped in a VectorDataEntityGraphNode.
    /// </summary>
    protected DmsXtranVectorDataEntityTreeNode CreateVectorEntityTreeNode(DmsXtranVectorDataEntity entity, IConfiguratorTreeFactory factory)
    {
      DmsXtranVectorDataEntityTreeNode node = new DmsXtranVectorDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(entity, (e) => new VectorDataEntityGraphNode(e)), factory);
      this.m_entityNodes.Add(node);
      node.Parent = this;
      this.NotifyChildAdded(node);

      return node;
    }

    /// <summary>
    /// Rejects anything that is not a DmsXtranPhasorDataEntity with ArgumentException; on success
    /// the model change comes before the tree node.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastPhasorEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
      DmsXtranPhasorDataEntity entity = configurationNode as DmsXtranPhasorDataEntity;
      if (entity == null)
      {
        throw new ArgumentException(Properties.Resources.ERROR_UnableToConvert, "configurationNode");
      }

      this.Object.DataEntities.Add(entity);

      return this.CreatePhasorEntityTreeNode(entity, factory);
    }

    /// <summary>
    /// Creates and names a phasor entity via its tree node helper, appends it to the extraction,
    /// then builds the child.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPhasorEntity(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
      IIdProvider idProvider = new IdProvider();

      DmsXtranPhasorDataEntity entity = DmsXtranPhasorDataEntityTreeNode.CreateNewConfigurationNode(this.Object, sender.DefaultObjectName);

      this.Object.DataEntities.Add(entity);

      return this.CreatePhasorEntityTreeNode(entity, factory);
    }

    /// <summary>
    /// Wraps the entity in an XtranPhasorDataNode, then adds, links and announces the child in that
    /// order.
    /// </summary>
    protected DmsXtranPhasorDataEntityTreeNode CreatePhasorEntityTreeNode(DmsXtranPhasorDataEntity entity, IConfiguratorTreeFactory factory)
    {
      DmsXtranPhasorDataEntityTreeNode node = new DmsXtranPhasorDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(entity, (e) => new XtranPhasorDataNode(e)), factory);
      this.m_entityNodes.Add(node);
      node.Parent = this;
      this.NotifyChildAdded(node);

      return node;
    }

    /// <summary>
    /// Frequency-line counterpart: type check with ArgumentException, model append, then tree node.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastFrequencyLineEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
      DmsXtranFrequencyLineDataEntity entity = configurationNode as DmsXtranFrequencyLineDataEntity;
      if (entity == null)
      {
        throw new ArgumentException(Properties.Resources.ERROR_UnableToConvert, "configurationNode");
      }

      this.Object.DataEntities.Add(entity);

      return this.CreateFrequencyLineEntityTreeNode(entity, factory);
    }

    /// <summary>
    /// As with vector and phasor, the IdProvider is created but not used. Naming is left to the
    /// frequency-line node's helper.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromFrequencyLineEntity(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
      IIdProvider idProvider = new IdProvider();

      DmsXtranFrequencyLineDataEntity entity = DmsXtranFrequencyLineDataEntityTreeNode.CreateNewConfigurationNode(this.Object, sender.DefaultObjectName);

      this.Object.DataEntities.Add(entity);

      return this.CreateFrequencyLineEntityTreeNode(entity, factory);
    }

    /// <summary>
    /// Wraps the entity in an XtranFrequencyLineDataNode and attaches it through the same
    /// list-Parent-notify sequence as the other three creators.
    /// </summary>
    protected DmsXtranFrequencyLineDataEntityTreeNode CreateFrequencyLineEntityTreeNode(DmsXtranFrequencyLineDataEntity entity, IConfiguratorTreeFactory factory)
    {
      DmsXtranFrequencyLineDataEntityTreeNode node = new DmsXtranFrequencyLineDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(entity, (e) => new XtranFrequencyLineDataNode(e)), factory);
      this.m_entityNodes.Add(node);
      node.Parent = this;
      this.NotifyChildAdded(node);

      return node;
    }
    #endregion
  }

  #endregion
}
