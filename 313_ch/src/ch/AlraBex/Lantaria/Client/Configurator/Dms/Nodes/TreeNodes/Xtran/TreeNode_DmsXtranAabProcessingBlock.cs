/*
 * Keeps a tree node for one AAB processing block in step with the block's main-path and
 * secondary-path collections, holding one typed child list per kind of item. The constructor walks
 * each of the five configuration collections and builds a child node per item through a per-kind
 * helper. The helper wraps the item in a graph node from ConfiguratorGraphFactory, appends it to
 * the matching list, sets Parent and raises NotifyChildAdded. The five actions from BuildActions
 * each pair a create-new handler with a handler that takes an existing configuration node; both
 * add the item to the block's collection first and then call the same helper. RemoveChildNode
 * works on the tree lists only, and GetChildren merges the lists for the base class.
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
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.Xtran;

internal class TreeNode_DmsXtranAabProcessingBlock :
    HierarchicalTreeNode<DmsXtranAabProcessingBlockEditor, DmsXtranAabProcessingBlock, HierarchicalTreeNode>,
    ITreeNode_DmsXtranAabProcessingBlock
{
    /// <summary>
    /// Child nodes for main-path extractions. The constructor sizes this list and the four below
    /// from the current configuration collection counts, and the Create…TreeNode helpers fill them.
    /// </summary>
    private readonly List<DmsXtranIntegratedTimeDomainExtractionTreeNode> _mainPathExtractionNodes;

    private readonly List<DmsXtranTimeDomainExtractionTreeNode>
        _secondaryPathTimeDomainExtractionNodes;

    private readonly List<DmsXtranFrequencyDomainExtractionTreeNode>
        _secondaryPathFrequencyDomainExtractionNodes;

    private readonly List<DmsXtranCrestFactorDataEntityNode>
        _secondaryPathCrestFactorExtractionNodes;

    private readonly List<DmsXtranDemodulationDataEntityNode>
        _secondaryPathDemodulationDataEntityNodes;

    public TreeNode_DmsXtranAabProcessingBlock(DmsXtranAabProcessingBlockEditor graphNode,
        IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
    {
        // The lists are allocated before any helper runs, because each helper appends to its list.
        // The initial capacities only presize the lists and do not cap them.
        _mainPathExtractionNodes = new List<DmsXtranIntegratedTimeDomainExtractionTreeNode>(graphNode.ConfigurationObject.MainPath.Extractions.Count);
        _secondaryPathTimeDomainExtractionNodes = new List<DmsXtranTimeDomainExtractionTreeNode>(graphNode.ConfigurationObject.SecondaryPath.TimeDomainExtractions.Count);
        _secondaryPathFrequencyDomainExtractionNodes = new List<DmsXtranFrequencyDomainExtractionTreeNode>(graphNode.ConfigurationObject.SecondaryPath.FrequencyDomainExtractions.Count);
        _secondaryPathCrestFactorExtractionNodes = new List<DmsXtranCrestFactorDataEntityNode>(graphNode.ConfigurationObject.SecondaryPath.ConditionIndicatorDataEntities.Count);
        _secondaryPathDemodulationDataEntityNodes = new List<DmsXtranDemodulationDataEntityNode>(graphNode.ConfigurationObject.SecondaryPath.DemodulationExtractedDataEntities.Count);

        // Main path extractions
        foreach (var extraction in graphNode.ConfigurationObject.MainPath.Extractions)
        {
            CreateMainPathExtractionTreeNode(extraction, factory);
        }

        // Secondary path time-domain extractions
        foreach (var extraction in graphNode.ConfigurationObject.SecondaryPath.TimeDomainExtractions)
        {
            CreateSecondaryPathTimeDomainExtractionTreeNode(extraction, factory);
        }

        // Secondary path frequency-domain extractions
        foreach (var extraction in graphNode.ConfigurationObject.SecondaryPath.FrequencyDomainExtractions)
        {
            CreateSecondaryPathFrequencyDomainExtractionTreeNode(extraction, factory);
        }

        // Secondary path data entities for crest factor
        foreach (var dataEntity in graphNode.ConfigurationObject.SecondaryPath.ConditionIndicatorDataEntities)
        {
            // Each item of ConditionIndicatorDataEntities is cast to
            // DemodulationCrestFactorDataEntity. An item of any other type throws
            // InvalidCastException here and stops construction of the node.
            CreateCrestFactorDataEntityTreeNode((DemodulationCrestFactorDataEntity)dataEntity, factory);
        }

        // Secondary path data entities for demodulation
        foreach (var dataEntity in graphNode.ConfigurationObject.SecondaryPath.DemodulationExtractedDataEntities)
        {
            CreateDemodulationDataEntityTreeNode(dataEntity, factory);
        }
    }

    /// <summary>
    /// Fixed sort key that the base class reads; every instance of this node reports the same
    /// value.
    /// </summary>
    public override int SortIndex => 2;

    /// <summary>
    /// Dispatches on the runtime type of the node, and the first matching pattern wins. A node that
    /// matches none of the five types is ignored without error. Each branch removes the node from
    /// its list, clears Parent and then notifies, in the same steps the creation helpers use in
    /// reverse. The configuration collections are not changed here.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
        if (node is DmsXtranIntegratedTimeDomainExtractionTreeNode mainPath)
        {
            _mainPathExtractionNodes.Remove(mainPath);
            mainPath.Parent = null;
            NotifyChildRemoved(mainPath);
        }
        else if (node is DmsXtranTimeDomainExtractionTreeNode sectimedomain)
        {
            _secondaryPathTimeDomainExtractionNodes.Remove(sectimedomain);
            sectimedomain.Parent = null;
            NotifyChildRemoved(sectimedomain);
        }
        else if (node is DmsXtranFrequencyDomainExtractionTreeNode secfreqdomain)
        {
            _secondaryPathFrequencyDomainExtractionNodes.Remove(secfreqdomain);
            secfreqdomain.Parent = null;
            NotifyChildRemoved(secfreqdomain);
        }
        else if (node is DmsXtranCrestFactorDataEntityNode secondPathCrest)
        {
            _secondaryPathCrestFactorExtractionNodes.Remove(secondPathCrest);
            secondPathCrest.Parent = null;
            NotifyChildRemoved(secondPathCrest);
        }
        else if (node is DmsXtranDemodulationDataEntityNode secondPathDemodulation)
        {
            _secondaryPathDemodulationDataEntityNodes.Remove(secondPathDemodulation);
            secondPathDemodulation.Parent = null;
            NotifyChildRemoved(secondPathDemodulation);
        }
    }

    /// <summary>
    /// Each action gives the node type offered, a GUID, a handler for creating a new item, a
    /// handler for adding an existing configuration node, and a lazily evaluated display text read
    /// from the resources. The first two actions offer the same DmsXtranTimeDomainExtraction type.
    /// They are told apart by their GUIDs and handlers: one targets the main path and the other the
    /// secondary path.
    /// </summary>
    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
        // A new array is built on every call, so the handlers are bound as delegates to this
        // instance.
        var actions = new IConfiguratorTreeNodeAction[]
        {
            new NewChildTreeNodeAction(
                DmsConfigurationNodeTypeProvider.DmsXtranTimeDomainExtraction,
                new Guid("{FB06312D-05E8-41a2-ACEB-59FC8BA0BF09}"),
                CreateMainPathNodeFromNewExtraction,
                CreateMainPathNodeFromPathExtraction,
                () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewMainPathTimeDomainExtraction,
                null
            ),
            new NewChildTreeNodeAction(
                DmsConfigurationNodeTypeProvider.DmsXtranTimeDomainExtraction,
                new Guid("{03750cda-0af2-4a8e-a4d0-8cdc19ff2b87}"),
                CreateSecondaryPathNodeFromNewTimeDomainExtraction,
                CreateSecondaryPathNodeFromPastTimeDomainExtraction,
                () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSecondaryPathTimeDomainExtraction,
                null
            ),
            new NewChildTreeNodeAction(
                DmsConfigurationNodeTypeProvider.DmsXtranFrequencyDomainExtraction,
                new Guid("{d554cbfa-006f-40a6-a387-9d66b456af4b}"),
                CreateSecondaryPathFrequencyDomainExtraction,
                CreateSecondaryPathNodeFromPastFrequencyDomainExtraction,
                () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSecondaryPathFrequencyDomainExtraction,
                null
            ),
            new NewChildTreeNodeAction(
                DemodulationConfigurationNodeTypeProvider.DemodulationExtractionScalarDataEntity,
                new Guid("{e2fe2522-04a5-406e-84f1-b75d1f19edfd}"),
                CreateSecondaryPathDemodulationScalarDataEntity,
                CreateSecondaryPathNodeFromPastDemodulationScalarDataEntity,
                () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSecondaryPathDemodulationSpectrumExtraction,
                null
            ),
            new NewChildTreeNodeAction(
                DemodulationConfigurationNodeTypeProvider.DemodulationCrestFactorDataEntity,
                new Guid("{9f116bc0-3e25-470b-83d1-4e910e0d6482}"),
                CreateSecondaryPathCrestFactorScalarDataEntity,
                CreateSecondaryPathNodeFromPastCrestFactorDataEntity,
                () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSecondaryPathCrestFactorExtraction,
                null
            )
        };

        return actions;
    }

    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
        // Union removes duplicates by default equality, and it yields main-path nodes first, then
        // secondary time-domain, frequency-domain, crest-factor and demodulation nodes. The query
        // is lazy, so it reflects the lists as they are when it is enumerated. Cast<TChild> throws
        // if TChild cannot hold a node from one of the lists.
        return _mainPathExtractionNodes
            .Cast<TChild>()
            .Union(_secondaryPathTimeDomainExtractionNodes.Cast<TChild>())
            .Union(_secondaryPathFrequencyDomainExtractionNodes.Cast<TChild>())
            .Union(_secondaryPathCrestFactorExtractionNodes.Cast<TChild>())
            .Union(_secondaryPathDemodulationDataEntityNodes.Cast<TChild>());
    }

    protected override Type[] GetPaneTypes()
    {
        // A single parameter pane type is associated with this node.
        return new[] { typeof(DmsXtranAabProcessingBlockPane) };
    }

    // Creation for main-path extractions

    private IConfiguratorTreeNode CreateMainPathNodeFromPathExtraction(NewChildTreeNodeAction sender,
        IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode,
        IConfiguratorTreeFactory factory)
    {
        // The `as` cast yields null both for a null input and for a node of another type. Both
        // cases end in the ArgumentException below, before anything is added to the configuration.
        var extraction = configurationNode as DmsXtranIntegratedTimeDomainExtraction;
        if (extraction is null)
        {
            throw new ArgumentException("The node type is not valid for creating a new main-path time-domain extraction.",
                "sender");
        }

        // Add the child node
        Object.MainPath.Extractions.Add(extraction);
            
        // Add the node to the tree
        return CreateMainPathExtractionTreeNode(extraction, factory);
    }

    /// <summary>
    /// Handler for creating a new main-path extraction. The guiOwner and parentNode arguments are
    /// not read.
    /// </summary>
    private IConfiguratorTreeNode CreateMainPathNodeFromNewExtraction(NewChildTreeNodeAction sender,
        IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        // Create the child node
        var extraction = DmsXtranIntegratedTimeDomainExtractionTreeNode.CreateNewConfigurationNode(
            Object.MainPath.Extractions,
            sender.DefaultObjectName);

        // Add the child node
        Object.MainPath.Extractions.Add(extraction);

        // Add the node to the tree
        return CreateMainPathExtractionTreeNode(extraction, factory);
    }

    /// <summary>
    /// Shared by the constructor and both main-path handlers. The lambda supplies the graph node
    /// type used for this extraction.
    /// </summary>
    private DmsXtranIntegratedTimeDomainExtractionTreeNode CreateMainPathExtractionTreeNode(DmsXtranIntegratedTimeDomainExtraction extraction, IConfiguratorTreeFactory factory)
    {
        var extractionNode = new DmsXtranIntegratedTimeDomainExtractionTreeNode(
            ConfiguratorGraphFactory.GetNode(extraction,
                e => new XtranIntegratedTimeDomainExtractionGraphNode(e)), factory);
        // The node is appended and its Parent set before NotifyChildAdded. Code reacting to the
        // notification therefore finds the node in GetChildren with its parent already assigned.
        _mainPathExtractionNodes.Add(extractionNode);
        extractionNode.Parent = this;
        NotifyChildAdded(extractionNode);
        return extractionNode;
    }

    // Creation for secondary-path extractions

    private IConfiguratorTreeNode CreateSecondaryPathNodeFromPastTimeDomainExtraction(NewChildTreeNodeAction sender,
        IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode,
        IConfiguratorTreeFactory factory)
    {
        // Same null and type check as the main-path handler, here for
        // DmsXtranTimeDomainExtraction. A mismatched node throws, and no collection is changed.
        var extraction = configurationNode as DmsXtranTimeDomainExtraction;
        if (extraction is null)
        {
            throw new ArgumentException("The node type is not valid for creating a new secondary-path time-domain extraction.",
                "sender");
        }

        // Add the child node
        Object.SecondaryPath.TimeDomainExtractions.Add(extraction);

        // Add the node to the tree
        return CreateSecondaryPathTimeDomainExtractionTreeNode(extraction, factory);
    }

    /// <summary>
    /// Secondary-path counterpart of the main-path create handler, targeting
    /// SecondaryPath.TimeDomainExtractions.
    /// </summary>
    private IConfiguratorTreeNode CreateSecondaryPathNodeFromNewTimeDomainExtraction(NewChildTreeNodeAction sender,
        IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        // Create the child node
        var extraction = DmsXtranTimeDomainExtractionTreeNode.CreateNewConfigurationNode(
            Object.SecondaryPath.TimeDomainExtractions,
            new IdProvider(),
            sender.DefaultObjectName);

        // Add the child node
        Object.SecondaryPath.TimeDomainExtractions.Add(extraction);

        // Add the node to the tree
        return CreateSecondaryPathTimeDomainExtractionTreeNode(extraction, factory);
    }

    /// <summary>
    /// Builds secondary-path time-domain child nodes the same way the main-path helper does, but
    /// wraps the item in XtranTimeDomainExtractionGraphNode.
    /// </summary>
    private DmsXtranTimeDomainExtractionTreeNode CreateSecondaryPathTimeDomainExtractionTreeNode(DmsXtranTimeDomainExtraction extraction, IConfiguratorTreeFactory factory)
    {
        var extractionNode = new DmsXtranTimeDomainExtractionTreeNode(
            ConfiguratorGraphFactory.GetNode(extraction,
                e => new XtranTimeDomainExtractionGraphNode(e)), factory);
        _secondaryPathTimeDomainExtractionNodes.Add(extractionNode);
        extractionNode.Parent = this;
        NotifyChildAdded(extractionNode);
        return extractionNode;
    }


    // Creation for secondary-path frequency-domain extractions
    private IConfiguratorTreeNode CreateSecondaryPathNodeFromPastFrequencyDomainExtraction(NewChildTreeNodeAction sender,
        IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode,
        IConfiguratorTreeFactory factory)
    {
        // Rejects anything that is not a DmsXtranFrequencyDomainExtraction before adding to
        // SecondaryPath.FrequencyDomainExtractions.
        var extraction = configurationNode as DmsXtranFrequencyDomainExtraction;
        if (extraction is null)
        {
            throw new ArgumentException("The node type is not valid for creating a new secondary-path frequency-domain extraction.",
                "sender");
        }

        // Add the child node
        Object.SecondaryPath.FrequencyDomainExtractions.Add(extraction);

        // Add the node to the tree
        return CreateSecondaryPathFrequencyDomainExtractionTreeNode(extraction, factory);
    }

    /// <summary>
    /// Creates a new frequency-domain extraction from the existing collection and the default name,
    /// adds it, and then builds its tree node.
    /// </summary>
    private IConfiguratorTreeNode CreateSecondaryPathFrequencyDomainExtraction(NewChildTreeNodeAction sender,
        IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        // Create the child node
        var extraction = DmsXtranFrequencyDomainExtractionTreeNode.CreateNewConfigurationNode(
            Object.SecondaryPath.FrequencyDomainExtractions,
            sender.DefaultObjectName);

        // Add the child node
        Object.SecondaryPath.FrequencyDomainExtractions.Add(extraction);

        // Add the node to the tree
        return CreateSecondaryPathFrequencyDomainExtractionTreeNode(extraction, factory);
    }

    /// <summary>
    /// Wraps the extraction in a FrequencyDomainExtractionGraphNode and registers the child in the
    /// same order as the other helpers: list, Parent, notification.
    /// </summary>
    private DmsXtranFrequencyDomainExtractionTreeNode CreateSecondaryPathFrequencyDomainExtractionTreeNode(DmsXtranFrequencyDomainExtraction extraction, IConfiguratorTreeFactory factory)
    {
        var extractionNode = new DmsXtranFrequencyDomainExtractionTreeNode(
            ConfiguratorGraphFactory.GetNode(extraction,
                e => new FrequencyDomainExtractionGraphNode(e)), factory);
        _secondaryPathFrequencyDomainExtractionNodes.Add(extractionNode);
        extractionNode.Parent = this;
        NotifyChildAdded(extractionNode);
        return extractionNode;
    }


    // Creation for secondary-path demodulation
    private IConfiguratorTreeNode CreateSecondaryPathNodeFromPastDemodulationScalarDataEntity(
        NewChildTreeNodeAction sender,
        IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        // Only a DemodulationExtractionScalarDataEntity is accepted. The result goes into
        // DemodulationExtractedDataEntities, the same collection the constructor reads for
        // demodulation child nodes.
        var spectralDataEntity = configurationNode as DemodulationExtractionScalarDataEntity;
        if (spectralDataEntity is null)
        {
            throw new ArgumentException(
                "The node type is not valid for creating a new secondary-path demodulation scalar data entity.",
                "sender");
        }

        // Add the child node
        Object.SecondaryPath.DemodulationExtractedDataEntities.Add(
            spectralDataEntity);

        // Add the node to the tree
        return CreateDemodulationDataEntityTreeNode(spectralDataEntity, factory);
    }

    /// <summary>
    /// Unlike the extraction handlers, this one builds the entity directly and sets only its Name.
    /// </summary>
    private IConfiguratorTreeNode CreateSecondaryPathDemodulationScalarDataEntity(NewChildTreeNodeAction sender,
        IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        // Create the child node
        var spectralDataEntity = new DemodulationExtractionScalarDataEntity
        {
            Name = ConfigurationAutoNaming.GetCreatedObjectName(
                Object.SecondaryPath.DemodulationExtractedDataEntities
                .ToArray(),
                sender.DefaultObjectName)
        };

        // Add the child node
        Object.SecondaryPath.DemodulationExtractedDataEntities.Add(
            spectralDataEntity);

        // Add the node to the tree
        return CreateDemodulationDataEntityTreeNode(spectralDataEntity, factory);
    }

    /// <summary>
    /// Shared by the constructor and both demodulation handlers. It wraps the entity in a
    /// DemodulationExtractionScalarGraphNode and registers it as a child.
    /// </summary>
    private DmsXtranDemodulationDataEntityNode CreateDemodulationDataEntityTreeNode(
        DemodulationExtractionScalarDataEntity dataEntity, IConfiguratorTreeFactory factory)
    {
        var dataEntityNode = new DmsXtranDemodulationDataEntityNode(
            ConfiguratorGraphFactory.GetNode(dataEntity,
                e => new DemodulationExtractionScalarGraphNode(e)), factory);
        _secondaryPathDemodulationDataEntityNodes.Add(dataEntityNode);
        dataEntityNode.Parent = this;
        NotifyChildAdded(dataEntityNode);

        return dataEntityNode;
    }
    
    // Creation for secondary path crest factors
    private IConfiguratorTreeNode CreateSecondaryPathNodeFromPastCrestFactorDataEntity(
        NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode,
        IConfiguratorTreeFactory factory)
    {
        // Only a DemodulationCrestFactorDataEntity is accepted. That matches the cast the
        // constructor applies to ConditionIndicatorDataEntities, so every entity added here can be
        // read back there.
        var spectralDataEntity = configurationNode as DemodulationCrestFactorDataEntity;
        if (spectralDataEntity is null)
        {
            throw new ArgumentException(
                "The node type is not valid for creating a new secondary-path crest factor demodulataion data entity.",
                "sender");
        }

        // Add the child node
        Object.SecondaryPath.ConditionIndicatorDataEntities.Add(
            spectralDataEntity);

        // Add the node to the tree
        return CreateCrestFactorDataEntityTreeNode(spectralDataEntity, factory);
    }

    /// <summary>
    /// Builds a crest-factor entity with only its Name set and adds it to
    /// ConditionIndicatorDataEntities before building the tree node.
    /// </summary>
    private IConfiguratorTreeNode CreateSecondaryPathCrestFactorScalarDataEntity(NewChildTreeNodeAction sender,
        IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        
        // Create the child node
        var crestFactor = new DemodulationCrestFactorDataEntity()
        {
            Name = ConfigurationAutoNaming.GetCreatedObjectName(
                Object.SecondaryPath.ConditionIndicatorDataEntities
                .ToArray(),
                sender.DefaultObjectName)
        };

        // Add the child node
        Object.SecondaryPath.ConditionIndicatorDataEntities.Add(
            crestFactor);

        // Add the node to the tree
        return CreateCrestFactorDataEntityTreeNode(crestFactor, factory);
    }

    /// <summary>
    /// Shared by the constructor and both crest-factor handlers. It wraps the entity in a
    /// DemodulationCrestFactorDataEntityNode and then appends, parents and announces it like the
    /// other helpers.
    /// </summary>
    private DmsXtranCrestFactorDataEntityNode CreateCrestFactorDataEntityTreeNode(
        DemodulationCrestFactorDataEntity dataEntity, IConfiguratorTreeFactory factory)
    {
        var dataEntityNode = new DmsXtranCrestFactorDataEntityNode(
            ConfiguratorGraphFactory.GetNode(dataEntity,
                e => new DemodulationCrestFactorDataEntityNode(e)), factory);
        _secondaryPathCrestFactorExtractionNodes.Add(dataEntityNode);
        dataEntityNode.Parent = this;
        NotifyChildAdded(dataEntityNode);

        return dataEntityNode;
    }
}
