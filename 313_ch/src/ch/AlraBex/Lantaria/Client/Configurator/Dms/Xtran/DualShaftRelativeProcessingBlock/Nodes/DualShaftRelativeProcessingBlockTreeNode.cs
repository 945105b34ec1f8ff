/*
 * Builds and maintains the configurator tree node for a dual-shaft relative processing block,
 * whose children are tree nodes for five kinds of data entity held by the block. The constructor
 * walks the block's existing DataEntities and makes one child per entity of each kind. Afterwards,
 * the new and paste actions from BuildActions add an entity to the matching collection on Object
 * and then call the same per-kind creation method. Each creation method wraps the entity in a
 * graph node, stores the tree node in a per-kind list, sets its Parent and raises
 * NotifyChildAdded. RemoveChildNode undoes the list, parent and notification steps for one child,
 * and GetChildren joins the five lists.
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
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.DualShaftRelativeProcessingBlock.Nodes;

internal class DualShaftRelativeProcessingBlockTreeNode : HierarchicalTreeNode<DualShaftRelativeProcessingBlockGraphNode, DmsXtranDualShaftRelativeProcessingBlock, DmsXtranProcessingBlocksTreeNode>, IProcessingBlockTreeNode
{
    /// <summary>
    /// Fixed sort key reported to the base class; it does not depend on how many or which children
    /// the block has.
    /// </summary>
    public override int SortIndex => 5;

    /// <summary>
    /// One list per child kind; together the five lists are the whole child set that GetChildren
    /// returns and that RemoveChildNode edits, so a new kind needs its own list plus a case in both
    /// methods.
    /// </summary>
    private readonly List<DmsXtranOrbitDataEntityTreeNode> _orbitTreeNodes = new List<DmsXtranOrbitDataEntityTreeNode>();
    private readonly List<DmsXtranFilteredOrbitDataEntityTreeNode> _filteredOrbitTreeNodes = new List<DmsXtranFilteredOrbitDataEntityTreeNode>();
    private readonly List<DmsXtranSElteToEntityTreeNode> _sMaxTreeNodes = new List<DmsXtranSElteToEntityTreeNode>();
    private readonly List<DmsXtranShaftCenterlineDataEntityTreeNode> _shaftCenterlineTreeNodes = new List<DmsXtranShaftCenterlineDataEntityTreeNode>();
    private readonly List<DmsXtranFullSpectrumDataEntityTreeNode> _fullSpectrumTreeNodes = new List<DmsXtranFullSpectrumDataEntityTreeNode>();

    /// <summary>
    /// The base receives the graph node, the Hardware view and the factory; the child lists are
    /// initialised before this body runs, so the loops below can fill them.
    /// </summary>
    public DualShaftRelativeProcessingBlockTreeNode(DualShaftRelativeProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode,
        ConfigurationView.Hardware, factory)
    {
        // OfType keeps only entities of each exact kind (and skips nulls), so an entity of any
        // other type gets no child here. Children are created and notified in this loop order,
        // starting with the SElteTo entities, which differs from the order GetChildren reports.
        foreach (var dataEntity in graphNode.ConfigurationObject.DataEntities.OfType<DmsXtranSElteToEntity>())
        {
            CreateSMaxEntityTreeNode(dataEntity, factory);
        }

        foreach (var dataEntity in graphNode.ConfigurationObject.DataEntities.OfType<DmsXtranOrbitDataEntity>())
        {
            CreateOrbitDataEntityTreeNode(dataEntity, factory);
        }

        foreach (var dataEntity in graphNode.ConfigurationObject.DataEntities.OfType<DmsXtranFilteredOrbitDataEntity>())
        {
            CreateFilteredOrbitDataEntityTreeNode(dataEntity, factory);
        }

        foreach (var dataEntity in graphNode.ConfigurationObject.DataEntities.OfType<DmsXtranShaftCenterlineDataEntity>())
        {
            CreateShaftCenterlineDataEntityTreeNode(dataEntity, factory);
        }

        foreach (var dataEntity in graphNode.ConfigurationObject.DataEntities.OfType<DmsXtranFullSpectrumDataEntity>())
        {
            CreateFullSpectrumDataEntityTreeNode(dataEntity, factory);
        }
    }

    /// <summary>
    /// Only the tree side is undone: the child leaves its list, loses its parent and a removal
    /// notification is raised. The shown code does not touch the entity collections on Object.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
        switch (node)
        {
            case DmsXtranSElteToEntityTreeNode sMaxTreeNode:
                // List.Remove returns false without throwing if the node is not in the list, and
                // the parent reset and notification below still run in that case.
                _sMaxTreeNodes.Remove(sMaxTreeNode);
                sMaxTreeNode.Parent = null;
                NotifyChildRemoved(sMaxTreeNode);
                break;
            case DmsXtranOrbitDataEntityTreeNode orbitTreeNode:
                _orbitTreeNodes.Remove(orbitTreeNode);
                orbitTreeNode.Parent = null;
                NotifyChildRemoved(orbitTreeNode);
                break;
            case DmsXtranFilteredOrbitDataEntityTreeNode filteredOrbitTreeNode:
                _filteredOrbitTreeNodes.Remove(filteredOrbitTreeNode);
                filteredOrbitTreeNode.Parent = null;
                NotifyChildRemoved(filteredOrbitTreeNode);
                break;
            case DmsXtranShaftCenterlineDataEntityTreeNode shaftCenterlineTreeNode:
                _shaftCenterlineTreeNodes.Remove(shaftCenterlineTreeNode);
                shaftCenterlineTreeNode.Parent = null;
                NotifyChildRemoved(shaftCenterlineTreeNode);
                break;
            case DmsXtranFullSpectrumDataEntityTreeNode fullSpectrumTreeNode:
                _fullSpectrumTreeNodes.Remove(fullSpectrumTreeNode);
                fullSpectrumTreeNode.Parent = null;
                NotifyChildRemoved(fullSpectrumTreeNode);
                break;
            default:
                // Any node that is not one of the five child kinds, including null, ends here.
                throw new ArgumentException("Invalid type", "node");
        }
    }

    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
        // Union concatenates orbit, filtered orbit, SElteTo, shaft centerline and full spectrum
        // children in that order and drops repeats by default equality. A node that appears twice
        // in one list is therefore returned once.
        return _orbitTreeNodes.Cast<TChild>().Union(_filteredOrbitTreeNodes.Cast<TChild>()).Union(_sMaxTreeNodes.Cast<TChild>()).Union(_shaftCenterlineTreeNodes.Cast<TChild>()).Union(_fullSpectrumTreeNodes.Cast<TChild>());
    }

    protected override Type[] GetPaneTypes()
    {
        // The block's settings are edited through this single pane type.
        return new[]
        {
            typeof(DmsXtranDualShaftRelativeProcessingBlockPane)
        };
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
        // Each action pairs a node type and a fixed Guid with a creator for a brand-new entity, a
        // creator for a pasted entity, and a lambda for its label. The resource text is read only
        // when the lambda is invoked, not when the actions are built.
        return new IConfiguratorTreeNodeAction[]
        {
            new NewChildTreeNodeAction( DmsConfigurationNodeTypeProvider.DmsXtranOrbitDataEntity ,
                new Guid("A6BE6217-30B5-486d-BE76-F05DCBBDC529"),
                CreateNodeFromNewOrbitDataEntity,
                CreateNodeFromPastOrbitDataEntity, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewOrbit),
            new NewChildTreeNodeAction( DmsConfigurationNodeTypeProvider.DmsXtranFilteredOrbitDataEntity ,
                new Guid("EEED1B16-BFD2-4103-8A31-3D28BEEAE241"),
                CreateNodeFromNewFilteredOrbitDataEntity,
                CreateNodeFromPastFilteredOrbitDataEntity, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewFilteredOrbit),
            new NewChildTreeNodeAction( DmsConfigurationNodeTypeProvider.DmsXtranSElteToEntity ,
                new Guid("5A824336-58D5-4704-8AF9-07FE0C4E6CAB") ,
                CreateNodeFromNewSMax,
                CreateNodeFromPastSmax, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSMax),
            new NewChildTreeNodeAction( DmsConfigurationNodeTypeProvider.DmsXtranShaftCenterlineDataEntity ,
                new Guid("38025527-AB1E-4ad1-90CB-3B87CAC78C58") ,
                CreateNodeFromNewShaftCenterline,
                CreateNodeFromPastShaftCenterline, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewShaftCenterline),
            new NewChildTreeNodeAction( DmsConfigurationNodeTypeProvider.DmsXtranFullSpectrumDataEntity ,
                new Guid("BD797427-461E-4a00-A484-C7DA8DC55A8F") ,
                CreateNodeFromNewFullSpectrum,
                CreateNodeFromPastFullSpectrum, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewFullSpectrum)
        };
    }

    #region Actions

    #region Orbit

    /// <summary>
    /// Paste path for orbit entities: the pasted configuration node is attached to this block as
    /// is, rather than copied here.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastOrbitDataEntity(NewChildTreeNodeAction sender,
    IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        // A null or differently typed node fails the type pattern and is rejected before anything
        // is added to the block.
        if (configurationNode is not DmsXtranOrbitDataEntity dataEntity)
        {
            throw new ArgumentException("Only objects of type DmsXtranOrbitDataEntity can be attached to nodes " + "of type DmsXtranRelativeDataEntity.", "configurationNode");
        }

        // The entity joins the block's collection before its tree node exists, so the
        // configuration side already holds it when NotifyChildAdded fires.
        Object.OrbitDataEntities.Add(dataEntity);
        return CreateOrbitDataEntityTreeNode(dataEntity, factory);
    }

    private IConfiguratorTreeNode CreateNodeFromNewOrbitDataEntity(
        NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        // The name is chosen against a snapshot of the block's current entities taken before the
        // new entity is added, combined with the action's default object name.
        var dataEntity = new DmsXtranOrbitDataEntity
        {
            Name = ConfigurationAutoNaming.GetCreatedObjectName(Object.DataEntities.ToArray(), sender.DefaultObjectName)
        };

        Object.OrbitDataEntities.Add(dataEntity);
        return CreateOrbitDataEntityTreeNode(dataEntity, factory);
    }

    private DmsXtranOrbitDataEntityTreeNode CreateOrbitDataEntityTreeNode(DmsXtranOrbitDataEntity dataEntity, IConfiguratorTreeFactory factory)
    {
        // The graph node comes from ConfiguratorGraphFactory, given a lambda that can build an
        // XtranOrbitDataNode for the entity.
        var orbitDataEntityTreeNode = new DmsXtranOrbitDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(dataEntity, e => new XtranOrbitDataNode(e)), factory);
        _orbitTreeNodes.Add(orbitDataEntityTreeNode);

        // Parent and notification follow the list add, so when NotifyChildAdded runs the child
        // already has its parent and is already returned by GetChildren.
        orbitDataEntityTreeNode.Parent = this;
        NotifyChildAdded(orbitDataEntityTreeNode);
        return orbitDataEntityTreeNode;
    }

    #endregion

    #region FilteredOrbit

    /// <summary>
    /// Same paste steps as for orbits: type check, add to FilteredOrbitDataEntities, then build the
    /// child.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastFilteredOrbitDataEntity(NewChildTreeNodeAction sender,
        IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        if (configurationNode is not DmsXtranFilteredOrbitDataEntity dataEntity)
        {
            throw new ArgumentException("Only objects of type DmsXtranFilteredOrbitDataEntity can be attached to nodes " + "of type DmsXtranRelativeDataEntity.", "configurationNode");
        }

        Object.FilteredOrbitDataEntities.Add(dataEntity);
        return CreateFilteredOrbitDataEntityTreeNode(dataEntity, factory);
    }

    /// <summary>
    /// Same steps as a new orbit: auto-named from the block's existing entities, added to the
    /// block, then wrapped in a child node.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewFilteredOrbitDataEntity(NewChildTreeNodeAction sender,
    IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        var dataEntity = new DmsXtranFilteredOrbitDataEntity
        {
            Name = ConfigurationAutoNaming.GetCreatedObjectName(Object.DataEntities.ToArray(), sender.DefaultObjectName)
        };

        Object.FilteredOrbitDataEntities.Add(dataEntity);
        return CreateFilteredOrbitDataEntityTreeNode(dataEntity, factory);
    }

    private DmsXtranFilteredOrbitDataEntityTreeNode CreateFilteredOrbitDataEntityTreeNode(DmsXtranFilteredOrbitDataEntity dataEntity, IConfiguratorTreeFactory factory)
    {
        // Uses XtranFilteredOrbitDataNode as the graph node type; the list, parent and
        // notification order matches the orbit case.
        var orbitDataEntityTreeNode = new DmsXtranFilteredOrbitDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(dataEntity, e => new XtranFilteredOrbitDataNode(e)), factory);
        _filteredOrbitTreeNodes.Add(orbitDataEntityTreeNode);

        orbitDataEntityTreeNode.Parent = this;
        NotifyChildAdded(orbitDataEntityTreeNode);
        return orbitDataEntityTreeNode;
    }

    #endregion

    #region SMax

    /// <summary>
    /// Paste path for SElteTo entities; anything else, including null, throws before
    /// SElteToEntities changes.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastSmax(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
        IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        if (configurationNode is not DmsXtranSElteToEntity smaxConfiguration)
        {
            throw new ArgumentException("Only objects of type DmsXtranSMaxEntity can be attached to nodes " + "of type DmsXtranRelativeDataEntity.", "configurationNode");
        }

        Object.SElteToEntities.Add(smaxConfiguration);
        return CreateSMaxEntityTreeNode(smaxConfiguration, factory);
    }

    /// <summary>
    /// Creates an SElteTo entity named like the other kinds, registers it on the block and then
    /// adds its child node.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewSMax(NewChildTreeNodeAction sender, IWin32Window guiOwner,
        IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        var smaxConfiguration = new DmsXtranSElteToEntity
        {
            Name = ConfigurationAutoNaming.GetCreatedObjectName(Object.DataEntities.ToArray(), sender.DefaultObjectName)
        };

        Object.SElteToEntities.Add(smaxConfiguration);
        return CreateSMaxEntityTreeNode(smaxConfiguration, factory);
    }

    private DmsXtranSElteToEntityTreeNode CreateSMaxEntityTreeNode(DmsXtranSElteToEntity dataEntity, IConfiguratorTreeFactory factory)
    {
        // SElteToEntityGraphNode is the graph node built for these entities; the child is stored
        // in _sMaxTreeNodes, which RemoveChildNode also uses for this kind.
        var smaxNode = new DmsXtranSElteToEntityTreeNode(ConfiguratorGraphFactory.GetNode(dataEntity, e => new SElteToEntityGraphNode(e)), factory);
        _sMaxTreeNodes.Add(smaxNode);

        smaxNode.Parent = this;
        NotifyChildAdded(smaxNode);
        return smaxNode;
    }

    #endregion

    #region ShaftCenterline

    /// <summary>
    /// Paste path for shaft centerline entities, with the same check-then-attach order as the other
    /// kinds.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastShaftCenterline(NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        if (configurationNode is not DmsXtranShaftCenterlineDataEntity dataEntity)
        {
            throw new ArgumentException("Only objects of type DmsXtranShaftCenterlineEntity can be attached to nodes " + "of type DmsXtranRelativeDataEntity", "configurationNode");
        }

        Object.ShaftCenterlineDataEntities.Add(dataEntity);
        return CreateShaftCenterlineDataEntityTreeNode(dataEntity, factory);
    }

    /// <summary>
    /// The new entity is named against the block's existing entities, then added to
    /// ShaftCenterlineDataEntities before its tree node is built.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewShaftCenterline(NewChildTreeNodeAction sender, IWin32Window guiOwner,
        IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        var shaftCenterlineDataEntity = new DmsXtranShaftCenterlineDataEntity
        {
            Name = ConfigurationAutoNaming.GetCreatedObjectName(Object.DataEntities.ToArray(), sender.DefaultObjectName)
        };

        Object.ShaftCenterlineDataEntities.Add(shaftCenterlineDataEntity);
        return CreateShaftCenterlineDataEntityTreeNode(shaftCenterlineDataEntity, factory);
    }

    private DmsXtranShaftCenterlineDataEntityTreeNode CreateShaftCenterlineDataEntityTreeNode(DmsXtranShaftCenterlineDataEntity dataEntity,
        IConfiguratorTreeFactory factory)
    {
        // ShaftCenterlineDataNode is the graph node type here; the later steps follow the same
        // order as the other kinds.
        var shaftCenterlineNode = new DmsXtranShaftCenterlineDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(dataEntity, e => new ShaftCenterlineDataNode(e)), factory);
        _shaftCenterlineTreeNodes.Add(shaftCenterlineNode);

        shaftCenterlineNode.Parent = this;
        NotifyChildAdded(shaftCenterlineNode);
        return shaftCenterlineNode;
    }

    #endregion

    #region FullSpectrum

    /// <summary>
    /// Paste path for full spectrum entities: a matching entity goes into FullSpectrumDataEntities,
    /// then gets a child node.
    /// </summary>
    protected IConfiguratorTreeNode CreateNodeFromPastFullSpectrum(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
        IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        if (configurationNode is not DmsXtranFullSpectrumDataEntity fullSpectrumDataEntity)
        {
            throw new ArgumentException("Only objects of type DmsXtranFullSpectrumDataEntity can be attached to nodes " + "of type DmsXtranRelativeDataEntity.", "configurationNode");
        }

        Object.FullSpectrumDataEntities.Add(fullSpectrumDataEntity);
        return CreateFullSpectrumDataEntityTreeNode(fullSpectrumDataEntity, factory);
    }

    /// <summary>
    /// Creates and auto-names a full spectrum entity, registers it on the block, then builds its
    /// child through the shared creation method.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewFullSpectrum(NewChildTreeNodeAction sender, IWin32Window guiOwner,
        IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        var fullSpectrumDataEntity = new DmsXtranFullSpectrumDataEntity
        {
            Name = ConfigurationAutoNaming.GetCreatedObjectName(Object.DataEntities.ToArray(), sender.DefaultObjectName)
        };

        Object.FullSpectrumDataEntities.Add(fullSpectrumDataEntity);
        return CreateFullSpectrumDataEntityTreeNode(fullSpectrumDataEntity, factory);
    }

    private DmsXtranFullSpectrumDataEntityTreeNode CreateFullSpectrumDataEntityTreeNode(DmsXtranFullSpectrumDataEntity dataEntity, IConfiguratorTreeFactory factory)
    {
        // XtranFullSpectrumDataNode wraps the entity; the child is then listed, parented and
        // announced in that order.
        var fullSpectrumNode = new DmsXtranFullSpectrumDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(dataEntity, e => new XtranFullSpectrumDataNode(e)), factory);
        _fullSpectrumTreeNodes.Add(fullSpectrumNode);

        fullSpectrumNode.Parent = this;
        NotifyChildAdded(fullSpectrumNode);
        return fullSpectrumNode;
    }

    #endregion

    #endregion
}
