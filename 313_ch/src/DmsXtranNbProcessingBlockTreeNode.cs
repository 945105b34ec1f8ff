/*
 * Builds the configurator tree node for an NB processing block, whose children are one node per
 * extraction in the block's MainPath.Extractions collection. The constructor creates a child for
 * each existing extraction. The single new-child action has two callbacks, one for a fresh
 * extraction and one for a pasted one. Each callback first appends the extraction to
 * MainPath.Extractions and then builds its child through the same helper. That helper adds the
 * node to the list, parents it and raises the added notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

internal class DmsXtranNbProcessingBlockTreeNode : HierarchicalTreeNode<NbProcessingBlockGraphNode, DmsXtranNbProcessingBlock, DmsXtranProcessingBlocksTreeNode>, IDmsXtranProcessingBlockNode
{
    /// <summary>
    /// GetChildren reads only this list, so it alone determines which children the tree sees.
    /// </summary>
    private readonly List<DmsXtranFrequencyDomainExtractionTreeNode> m_mainPathExtractionNodes;

    public override int SortIndex
    {
        // Fixed rank 4, one ahead of the position block node, which returns 5.
        get { return 4; }
    }

    public DmsXtranNbProcessingBlockTreeNode(NbProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
        // Capacity is presized to the extraction count, since the loop below adds exactly one node
        // per extraction.
        m_mainPathExtractionNodes = new List<DmsXtranFrequencyDomainExtractionTreeNode>(graphNode.ConfigurationObject.MainPath.Extractions.Count);

        foreach (var extraction in graphNode.ConfigurationObject.MainPath.Extractions)
        {
            // The returned node is not needed here; the helper already registers it.
            CreateMainPathExtractionTreeNode(extraction, factory);
        }
    }

    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
        var extractionNode = node as DmsXtranFrequencyDomainExtractionTreeNode;

        // Nodes of any other type are ignored silently, with no exception.
        if (extractionNode != null)
        {
            m_mainPathExtractionNodes.Remove(extractionNode);
            // The back-reference is cleared before the removal is announced.
            extractionNode.Parent = null;
            NotifyChildRemoved(extractionNode);
        }
    }

    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
        // Cast is lazy, so an incompatible TChild throws InvalidCastException only when the result
        // is enumerated.
        return m_mainPathExtractionNodes.Cast<TChild>();
    }

    protected override Type[] GetPaneTypes()
    {
        return new Type[]
        {
            typeof (DmsXtranNbProcessingBlockPane),
        };
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
        // One action for extraction children: the first callback handles a newly created
        // extraction, the second a pasted configuration node.
        return new IConfiguratorTreeNodeAction[]
        {
          new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranFrequencyDomainExtraction, new Guid(StringTable.Get(34952)), CreateMainPathNodeFromNewExtraction, CreateMainPathNodeFromPastExtraction),
        };
    }

    protected IConfiguratorTreeNode CreateMainPathNodeFromPastExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        var extraction = configurationNode as DmsXtranFrequencyDomainExtraction;

        // A pasted node of any other type is rejected before the configuration collection is
        // touched.
        if (extraction == null)
        {
            throw new ArgumentException(StringTable.Get(35092), StringTable.Get(35290));
        }

        // The extraction joins the configuration before its tree node exists, so both hold it once
        // this returns.
        Object.MainPath.Extractions.Add(extraction);
        return CreateMainPathExtractionTreeNode(extraction, factory);
    }

    private IConfiguratorTreeNode CreateMainPathNodeFromNewExtraction(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
        // The existing collection is passed together with the action's default name.
        var extraction = DmsXtranFrequencyDomainExtractionTreeNode.CreateNewConfigurationNode(Object.MainPath.Extractions, sender.DefaultObjectName);

        Object.MainPath.Extractions.Add(extraction);
        return CreateMainPathExtractionTreeNode(extraction, factory);
    }

    private DmsXtranFrequencyDomainExtractionTreeNode CreateMainPathExtractionTreeNode(DmsXtranFrequencyDomainExtraction extraction, IConfiguratorTreeFactory factory)
    {
        var node = new DmsXtranFrequencyDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(extraction, e => new FrequencyDomainExtractionGraphNode(e)), factory);

        // The node is listed and parented before NotifyChildAdded runs, so it is already reachable
        // through GetChildren when listeners react.
        m_mainPathExtractionNodes.Add(node);
        node.Parent = this;
        NotifyChildAdded(node);
        return node;
    }
}
