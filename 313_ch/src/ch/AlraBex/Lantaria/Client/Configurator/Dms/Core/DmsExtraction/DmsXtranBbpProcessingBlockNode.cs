/*
 * Keeps a BBP processing-block tree node in step with the three extraction collections of its
 * configuration object: main-path time-domain, secondary-path time-domain and secondary-path
 * frequency-domain. The constructor walks each collection and builds one child tree node per
 * extraction that already exists. The three actions from BuildActions add more children, either
 * from a newly created extraction or from a configuration node handed in. Each add path first
 * appends the extraction to the matching configuration collection, then calls a private builder
 * that wraps it in a graph node, stores the tree node in the matching list, sets Parent and raises
 * NotifyChildAdded.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Core.DmsExtraction;
internal class DmsXtranBbpProcessingBlockNode : HierarchicalTreeNode<XtranBbpProcessingBlock, DmsXtranBbpProcessingBlock, HierarchicalTreeNode>, IDmsXtranBbpProcessingBlockNode
{
    /// <summary>
    /// Filled only by CreateMainPathExtractionTreeNode, so every entry is a main-path extraction
    /// node.
    /// </summary>
    private readonly List<DmsXtranTimeDomainExtractionTreeNode> m_mainPathExtractionNodes;
    /// <summary>
    /// Holds the same node type as the main-path list, so which path a node belongs to is known
    /// only from the list it sits in, not from the node.
    /// </summary>
    private readonly List<DmsXtranTimeDomainExtractionTreeNode> m_secondaryPathTimeDomainExtractionNodes;
    private readonly List<DmsXtranFrequencyDomainExtractionTreeNode> m_secondaryPathFrequencyDomainExtractionNodes;
    public override int SortIndex => 2;
    public DmsXtranBbpProcessingBlockNode(XtranBbpProcessingBlock graphNode, IConfiguratorTreeFactory factory)
        : base(graphNode, ConfigurationView.Hardware, factory)
    {
        // Capacities come from the current collection sizes and are only a starting size; the
        // lists still grow when actions add children later.
        m_mainPathExtractionNodes = new List<DmsXtranTimeDomainExtractionTreeNode>(graphNode.ConfigurationObject.MainPath.Extractions.Count);
        m_secondaryPathTimeDomainExtractionNodes = new List<DmsXtranTimeDomainExtractionTreeNode>(graphNode.ConfigurationObject.SecondaryPath.TimeDomainExtractions.Count);
        m_secondaryPathFrequencyDomainExtractionNodes = new List<DmsXtranFrequencyDomainExtractionTreeNode>(graphNode.ConfigurationObject.SecondaryPath.FrequencyDomainExtractions.Count);
        // The constructor only mirrors extractions already in the configuration and adds nothing
        // to those collections; the builders still raise NotifyChildAdded for each node created
        // here.
        foreach (DmsXtranTimeDomainExtraction extraction in graphNode.ConfigurationObject.MainPath.Extractions)
        {
            CreateMainPathExtractionTreeNode(extraction, factory);
        }
        foreach (DmsXtranTimeDomainExtraction timeDomainExtraction in graphNode.ConfigurationObject.SecondaryPath.TimeDomainExtractions)
        {
            CreateSecondaryPathTimeDomainExtractionTreeNode(timeDomainExtraction, factory);
        }
        foreach (DmsXtranFrequencyDomainExtraction frequencyDomainExtraction in graphNode.ConfigurationObject.SecondaryPath.FrequencyDomainExtractions)
        {
            CreateSecondaryPathFrequencyDomainExtractionTreeNode(frequencyDomainExtraction, factory);
        }
    }
    /// <summary>
    /// Only the tree side is changed here; the extraction stays in its configuration collection.
    /// Node types other than the two extraction node types are ignored without error.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
        if (node is DmsXtranTimeDomainExtractionTreeNode item)
        {
            // A time-domain node may sit in either path list, so it is removed from both;
            // List.Remove just returns false for the list that lacks it.
            m_mainPathExtractionNodes.Remove(item);
            m_secondaryPathTimeDomainExtractionNodes.Remove(item);
            // Parent is cleared before NotifyChildRemoved, so listeners see a node that is already
            // detached.
            item.Parent = null;
            NotifyChildRemoved(item);
            return;
        }
        if (node is DmsXtranFrequencyDomainExtractionTreeNode item2)
        {
            m_secondaryPathFrequencyDomainExtractionNodes.Remove(item2);
            item2.Parent = null;
            NotifyChildRemoved(item2);
        }
    }
    /// <summary>
    /// Yields main-path nodes first, then secondary time-domain, then frequency-domain. Union drops
    /// repeated elements under default equality. Cast throws InvalidCastException during
    /// enumeration if TChild is a type that some node in a non-empty list cannot be cast to.
    /// </summary>
    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
        IEnumerable<TChild> enumerable = m_mainPathExtractionNodes.Cast<TChild>();
        return enumerable.Union(m_secondaryPathTimeDomainExtractionNodes.Cast<TChild>().Union(m_secondaryPathFrequencyDomainExtractionNodes.Cast<TChild>()));
    }
    /// <summary>
    /// One parameter pane type is offered for this node.
    /// </summary>
    protected override Type[] GetPaneTypes()
    {
        return new Type[1] { typeof(DmsXtranBbpProcessingBlockPane) };
    }
    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
        // Three actions, one per collection. Each pairs a node type with a fixed Guid, a creator
        // for a new extraction, a creator from a given configuration node, and a delegate that
        // reads its label from the resources.
        return new IConfiguratorTreeNodeAction[3]
        {
            new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranTimeDomainExtraction, new Guid("{06F38BE6-3177-4a8c-8EA3-CC1263C2B354}"), CreateMainPathNodeFromNewExtraction, CreateMainPathNodeFromPastExtraction, delegate
            {
                return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewMainPathTimeDomainExtraction;
            }, null),
            new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranTimeDomainExtraction, new Guid("{DE60E32E-2997-4037-8FBB-420CEB507ECE}"), CreateSecondaryPathNodeFromNewTimeDomainExtraction, CreateSecondaryPathNodeFromPastTimeDomainExtraction, delegate
            {
                return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSecondaryPathTimeDomainExtraction;
            }, null),
            new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranFrequencyDomainExtraction, new Guid("{9FEDDC44-40AA-42cf-9789-DE3CBDAAB89E}"), CreateSecondaryPathFrequencyDomainExtraction, CreateSecondaryPathNodeFromPastFrequencyDomainExtraction, delegate
            {
                return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSecondaryPathFrequencyDomainExtraction;
            }, null)
        };
    }
    /// <summary>
    /// Throws ArgumentException naming configurationNode unless the node is a
    /// DmsXtranTimeDomainExtraction. Otherwise it appends the extraction to MainPath.Extractions
    /// before building the tree node, so the configuration holds it by the time NotifyChildAdded
    /// fires.
    /// </summary>
    protected IConfiguratorTreeNode CreateMainPathNodeFromPastExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        if (!(configurationNode is DmsXtranTimeDomainExtraction dmsXtranTimeDomainExtraction))
        {
            throw new ArgumentException("Wrong data type: expected data obtained from past operation is e.g. 'DmsXtranTimeDomainExtraction'", "configurationNode");
        }
        base.Object.MainPath.Extractions.Add(dmsXtranTimeDomainExtraction);
        return CreateMainPathExtractionTreeNode(dmsXtranTimeDomainExtraction, factory);
    }
    private IConfiguratorTreeNode CreateMainPathNodeFromNewExtraction(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
        // CreateNewConfigurationNode receives the collection while it still lacks the new
        // extraction, plus a fresh IdProvider and the action's default name; the result is
        // appended only on the next line.
        DmsXtranTimeDomainExtraction dmsXtranTimeDomainExtraction = DmsXtranTimeDomainExtractionTreeNode.CreateNewConfigurationNode(base.Object.MainPath.Extractions, new IdProvider(), sender.DefaultObjectName);
        base.Object.MainPath.Extractions.Add(dmsXtranTimeDomainExtraction);
        return CreateMainPathExtractionTreeNode(dmsXtranTimeDomainExtraction, factory);
    }
    private DmsXtranTimeDomainExtractionTreeNode CreateMainPathExtractionTreeNode(DmsXtranTimeDomainExtraction extraction, IConfiguratorTreeFactory factory)
    {
        // GetNode receives the extraction and a lambda that builds an
        // XtranTimeDomainExtractionGraphNode for it; the tree node wraps the graph node that is
        // returned.
        DmsXtranTimeDomainExtractionTreeNode dmsXtranExtractionNode = new DmsXtranTimeDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(extraction, (DmsXtranTimeDomainExtraction e) => new XtranTimeDomainExtractionGraphNode(e)), factory);
        m_mainPathExtractionNodes.Add(dmsXtranExtractionNode);
        // Parent is set before NotifyChildAdded, so listeners get a node that is already attached
        // to this block.
        dmsXtranExtractionNode.Parent = this;
        NotifyChildAdded(dmsXtranExtractionNode);
        return dmsXtranExtractionNode;
    }
    /// <summary>
    /// Same check and order as the main-path variant, but the extraction goes into
    /// SecondaryPath.TimeDomainExtractions and its node into the secondary time-domain list.
    /// </summary>
    protected IConfiguratorTreeNode CreateSecondaryPathNodeFromPastTimeDomainExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        if (!(configurationNode is DmsXtranTimeDomainExtraction dmsXtranTimeDomainExtraction))
        {
            throw new ArgumentException("Wrong data type: expected data obtained from past operation is 'DmsXtranTimeDomainExtraction'", "configurationNode");
        }
        base.Object.SecondaryPath.TimeDomainExtractions.Add(dmsXtranTimeDomainExtraction);
        return CreateSecondaryPathTimeDomainExtractionTreeNode(dmsXtranTimeDomainExtraction, factory);
    }
    /// <summary>
    /// Mirrors the main-path creator; the only difference is that
    /// SecondaryPath.TimeDomainExtractions is used both for creation and for storage.
    /// </summary>
    private IConfiguratorTreeNode CreateSecondaryPathNodeFromNewTimeDomainExtraction(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
        DmsXtranTimeDomainExtraction dmsXtranTimeDomainExtraction = DmsXtranTimeDomainExtractionTreeNode.CreateNewConfigurationNode(base.Object.SecondaryPath.TimeDomainExtractions, new IdProvider(), sender.DefaultObjectName);
        base.Object.SecondaryPath.TimeDomainExtractions.Add(dmsXtranTimeDomainExtraction);
        return CreateSecondaryPathTimeDomainExtractionTreeNode(dmsXtranTimeDomainExtraction, factory);
    }
    /// <summary>
    /// Builds the same node type and graph node as CreateMainPathExtractionTreeNode; the only
    /// difference is the list the node is added to.
    /// </summary>
    private DmsXtranTimeDomainExtractionTreeNode CreateSecondaryPathTimeDomainExtractionTreeNode(DmsXtranTimeDomainExtraction extraction, IConfiguratorTreeFactory factory)
    {
        DmsXtranTimeDomainExtractionTreeNode dmsXtranExtractionNode = new DmsXtranTimeDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(extraction, (DmsXtranTimeDomainExtraction e) => new XtranTimeDomainExtractionGraphNode(e)), factory);
        m_secondaryPathTimeDomainExtractionNodes.Add(dmsXtranExtractionNode);
        dmsXtranExtractionNode.Parent = this;
        NotifyChildAdded(dmsXtranExtractionNode);
        return dmsXtranExtractionNode;
    }
    /// <summary>
    /// Accepts only a DmsXtranFrequencyDomainExtraction. Any other configuration node raises
    /// ArgumentException before either the configuration or the tree is changed.
    /// </summary>
    protected IConfiguratorTreeNode CreateSecondaryPathNodeFromPastFrequencyDomainExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        if (!(configurationNode is DmsXtranFrequencyDomainExtraction dmsXtranFrequencyDomainExtraction))
        {
            throw new ArgumentException("Wrong data type: expected data obtained from past operation is 'DmsXtranFrequencyDomainExtraction'", "configurationNode");
        }
        base.Object.SecondaryPath.FrequencyDomainExtractions.Add(dmsXtranFrequencyDomainExtraction);
        return CreateSecondaryPathFrequencyDomainExtractionTreeNode(dmsXtranFrequencyDomainExtraction, factory);
    }
    /// <summary>
    /// Unlike the time-domain creators, no IdProvider is passed; CreateNewConfigurationNode
    /// receives only the current frequency-domain collection and the action's default name.
    /// </summary>
    private IConfiguratorTreeNode CreateSecondaryPathFrequencyDomainExtraction(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
        // Frequency-domain extractions are created through DmsXtranFrequencyDomainExtractionTreeNode and shown as order
        // nodes.
        DmsXtranFrequencyDomainExtraction dmsXtranFrequencyDomainExtraction = DmsXtranFrequencyDomainExtractionTreeNode.CreateNewConfigurationNode(base.Object.SecondaryPath.FrequencyDomainExtractions, sender.DefaultObjectName);
        base.Object.SecondaryPath.FrequencyDomainExtractions.Add(dmsXtranFrequencyDomainExtraction);
        return CreateSecondaryPathFrequencyDomainExtractionTreeNode(dmsXtranFrequencyDomainExtraction, factory);
    }
    private DmsXtranFrequencyDomainExtractionTreeNode CreateSecondaryPathFrequencyDomainExtractionTreeNode(DmsXtranFrequencyDomainExtraction extraction, IConfiguratorTreeFactory factory)
    {
        // This is the only builder that fills the frequency-domain list. RemoveChildNode clears
        // these nodes through the DmsXtranFrequencyDomainExtractionTreeNode branch.
        DmsXtranFrequencyDomainExtractionTreeNode dmsXtranOrderNode = new DmsXtranFrequencyDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(extraction, (DmsXtranFrequencyDomainExtraction e) => new FrequencyDomainExtractionGraphNode(e)), factory);
        // List entry, Parent and then NotifyChildAdded, in the same order as the time-domain
        // builders, so RemoveChildNode can find the node later and listeners see it attached.
        m_secondaryPathFrequencyDomainExtractionNodes.Add(dmsXtranOrderNode);
        dmsXtranOrderNode.Parent = this;
        NotifyChildAdded(dmsXtranOrderNode);
        return dmsXtranOrderNode;
    }
}
