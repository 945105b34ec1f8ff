/*
 * Provides the leaf tree node for a dominant-basket scalar data entity, which the band aggregation
 * extraction node creates itself and shows only for the Max and Min functions. It opens a single
 * dominant-basket pane.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.LogicalView
{
    class DominantBasketDataEntityTreeNode
        : HierarchicalTreeNode<CmDominantBasketScalarDataEntityGraphNode, CmDominantBasketScalarDataEntity, BandAggregationExtractionTreeNode>
    {
        /// <summary>
        /// Reported as fixed because the parent builds this node in its own constructor rather than
        /// through a new-child action.
        /// </summary>
        public override bool IsFixedNode { get { return true; } }

        /// <summary>
        /// Sort position within the extraction's children, alongside the frequency-line node.
        /// </summary>
        public override int SortIndex { get { return 1; } }
        

        #region constructor
        public DominantBasketDataEntityTreeNode(CmDominantBasketScalarDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }
        #endregion // constructor

        #region ConfiguratorTreeNode<,> overrides

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(CmDominantBasketPane) };
        }
        #endregion
    }
}
