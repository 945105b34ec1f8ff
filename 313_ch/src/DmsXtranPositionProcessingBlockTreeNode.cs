/*
 * Builds the configurator tree node for a position processing block, which has at most one child:
 * the node for the block's Extraction. That child is built only in the constructor, and only when
 * Extraction is not null. GetChildren returns it alone, or falls back to the base result when
 * there is none. This node defines no actions and raises no child notifications.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

internal class DmsXtranPositionProcessingBlockTreeNode : HierarchicalTreeNode<PositionProcessingBlockGraphNode, DmsXtranPositionProcessingBlock, DmsXtranProcessingBlocksTreeNode>, IDmsXtranProcessingBlockNode
{
    /// <summary>
    /// Stays null when the block had no extraction at construction; being readonly, it is never set
    /// later.
    /// </summary>
    private readonly XtranPositionExtractionTreeNode m_extractionNode;

    public override int SortIndex
    {
        get { return 5; }
    }

    public DmsXtranPositionProcessingBlockTreeNode(PositionProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
      : base(graphNode, ConfigurationView.Hardware, factory)
    {
        // Extraction is checked only here, so a later change to it is not reflected among the
        // children.
        if (graphNode.ConfigurationObject.Extraction != null)
        {
            m_extractionNode = new XtranPositionExtractionTreeNode(ConfiguratorGraphFactory.GetNode(graphNode.ConfigurationObject.Extraction, e => new XtranPositionExtractionGraphNode(e)), factory)
            {
                // The parent is set through the initializer, and no child-added notification is
                // raised.
                Parent = this
            };
        }
    }

    protected override IEnumerable<TChild> GetChildren<TChild>()
    {
        // The cast through object lets the concrete node convert to the generic TChild; an
        // incompatible TChild throws InvalidCastException as soon as this runs.
        return m_extractionNode != null ? new[] { (TChild)(object) m_extractionNode } : base.GetChildren<TChild>();
    }

    protected override Type[] GetPaneTypes()
    {
        return new Type[]
        {
            typeof (DmsXtranPositionProcessingBlockPane),
        };
    }
}
