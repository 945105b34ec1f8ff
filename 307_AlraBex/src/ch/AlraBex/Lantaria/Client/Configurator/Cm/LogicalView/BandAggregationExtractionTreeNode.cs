/*
 * Builds the configurator tree node for a band aggregation extraction. The node owns three child
 * nodes, one each for its aggregated scalar, aggregated frequency-line and dominant-basket data
 * entities, and exposes only the ones that match the current spectrum function. The constructor
 * creates all three child nodes once and keeps them in fields. GetChildren then chooses among them
 * by Object.Function: Avg yields the scalar node, while Max or Min yield the dominant-basket and
 * frequency-line nodes. When the graph node raises SpectrumFunctionChanged, PulseNotifyEvents
 * sends removed and added notifications so listeners see the same set that GetChildren returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.LogicalView
{
    internal class BandAggregationExtractionTreeNode
        : HierarchicalTreeNode<CmBandAggregationExtractionGraphNode, CmBandAggregationExtraction, SpectralBandsProcessingTreeNode>
    {
        
        #region HierarchicalTreeNode<,,> overrides

        /// <summary>
        /// Sort position among siblings under the spectral bands processing node; the composite
        /// band spectrum node uses 0.
        /// </summary>
        public override int SortIndex { get { return 1; } }

        #endregion

        #region constructor

        public BandAggregationExtractionTreeNode(CmBandAggregationExtractionGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // The handler works with the three child fields set just below, and it stays
            // subscribed for the life of the graph node.
            graphNode.SpectrumFunctionChanged += OnSpectrumFunctionChanged;

            // Each Create call parents its node to this one and raises an added notification,
            // whatever the current function is.
            CreateAggregatedScalarDataEntityTreeNode(graphNode.ConfigurationObject.AggregatedScalarDataEntity, factory);
            CreateAggregatedFrequencyLineDataEntityTreeNode(graphNode.ConfigurationObject.AggregatedFrequencyLineDataEntity, factory);
            CreateDominantBasketDataEntityTreeNode(graphNode.ConfigurationObject.DominantBasketScalarDataEntity, factory);
            
            // With a null old function and no removal, this only raises added notifications for
            // the children that fit the current function; for example, Max adds the
            // dominant-basket and frequency-line nodes.
            PulseNotifyEvents(null, Object.Function, false);
        }

        #endregion // constructor

        #region static

        /// <summary>
        /// Builds a detached extraction whose name is derived from defaultName and the extractions
        /// passed in, and gives each of its three sub-entities its type name as its name.
        /// </summary>
        public static CmBandAggregationExtraction CreateNewConfigurationNode(
            IEnumerable<CmBandAggregationExtraction> extractions, string defaultName)
        {
            CmBandAggregationExtraction extraction = new CmBandAggregationExtraction();

            // A null or empty default name falls back to the extraction's type name.
            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = extraction.Type.Name;
            }
            extraction.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);

            // Sub-entity names do not depend on siblings, because each extraction owns exactly one
            // entity of each kind.
            extraction.AggregatedFrequencyLineDataEntity.Name = extraction.AggregatedFrequencyLineDataEntity.Type.Name;
            extraction.AggregatedScalarDataEntity.Name = extraction.AggregatedScalarDataEntity.Type.Name;
            extraction.DominantBasketScalarDataEntity.Name = extraction.DominantBasketScalarDataEntity.Type.Name;

            return extraction;
        }

        #endregion // static

        /// <summary>
        /// Returns a new array built from the cached child nodes; the cast goes through object
        /// because TChild is only known at the call site.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            List<TChild> children = new List<TChild>();

            // This switch must stay in step with the one in PulseNotifyEvents, or the
            // notifications will not match the children that are returned.
            switch (Object.Function)
            {
                case CmSpectrumFunction.Avg:
                    children.Add((TChild)(object)m_aggregatedScalarDataEntityTreeNode);
                    break;

                case CmSpectrumFunction.Max:
                case CmSpectrumFunction.Min:
                    children.Add((TChild)(object)m_dominantBasketDataEntityTreeNode);
                    children.Add((TChild)(object)m_aggregatedFrequencyLineDataEntityTreeNode);
                    break;

                // Any function other than Avg, Max or Min throws, so a new enum member needs a
                // case both here and in PulseNotifyEvents.
                default:
                    throw new NotSupportedException();
            }

            return children.ToArray();
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(CmBandAggregationExtractionPane) };
        }

        #region private

        /// <summary>
        /// The lambda supplies a new graph node for the entity when ConfiguratorGraphFactory needs
        /// one. The resulting tree node is parented in the initializer before the added
        /// notification is raised.
        /// </summary>
        private void CreateDominantBasketDataEntityTreeNode(CmDominantBasketScalarDataEntity entity,
                                                            IConfiguratorTreeFactory factory)
        {
            m_dominantBasketDataEntityTreeNode =
                new DominantBasketDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<CmDominantBasketScalarDataEntity, CmDominantBasketScalarDataEntityGraphNode>(entity,
                                                                                                                                                     e => new CmDominantBasketScalarDataEntityGraphNode(e)),
                                                     factory)
                {Parent = this}; // add to tree
            NotifyChildAdded(m_dominantBasketDataEntityTreeNode);
        }

        private void CreateAggregatedScalarDataEntityTreeNode(CmAggregatedScalarDataEntity entity,
                                                              IConfiguratorTreeFactory factory)
        {
            m_aggregatedScalarDataEntityTreeNode =
                new CmAggregatedScalarDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<CmAggregatedScalarDataEntity, CmAggregatedScalarDataEntityGraphNode>(entity,
                                                                                                                                                    e => new CmAggregatedScalarDataEntityGraphNode(e)),
                                                       factory)
                {Parent = this}; // add to tree
            NotifyChildAdded(m_aggregatedScalarDataEntityTreeNode);
        }

        private void CreateAggregatedFrequencyLineDataEntityTreeNode(CmAggregatedFrequencyLineDataEntity entity,
                                                                     IConfiguratorTreeFactory factory)
        {
            m_aggregatedFrequencyLineDataEntityTreeNode =
                new CmAggregatedFrequencyLineDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<CmAggregatedFrequencyLineDataEntity, CmAggregatedFrequencyLineDataEntityGraphNode>(entity,
                                                                                                                                                                         e => new CmAggregatedFrequencyLineDataEntityGraphNode(e)),
                                                              factory)
                {Parent = this}; // add to tree
            NotifyChildAdded(m_aggregatedFrequencyLineDataEntityTreeNode);
        }

        #region cross notify events

        /// <summary>
        /// Raises child notifications for a change to newFunction. For example, going from Avg to
        /// Max with pulseRemove set removes the scalar node and adds the basket and frequency-line
        /// nodes. Going from Max to Min removes the scalar node again but adds nothing, because
        /// both old and new functions show the same children.
        /// </summary>
        private void PulseNotifyEvents(CmSpectrumFunction? oldFunction, CmSpectrumFunction newFunction, bool pulseRemove)
        {
            switch (newFunction)
            {
                case CmSpectrumFunction.Max:
                case CmSpectrumFunction.Min:
                    if (pulseRemove)
                    {
                        NotifyChildRemoved(m_aggregatedScalarDataEntityTreeNode);
                    }
                    // A null old function compares unequal to both values, so it is treated like a
                    // change from Avg.
                    if (oldFunction != CmSpectrumFunction.Min && oldFunction != CmSpectrumFunction.Max)
                    {
                        NotifyChildAdded(m_dominantBasketDataEntityTreeNode);
                        NotifyChildAdded(m_aggregatedFrequencyLineDataEntityTreeNode);
                    }
                    break;

                case CmSpectrumFunction.Avg:
                    if (pulseRemove)
                    {
                        // Going to Avg always adds the scalar node, even when the old function was
                        // already Avg.
                        NotifyChildRemoved(m_dominantBasketDataEntityTreeNode);
                        NotifyChildRemoved(m_aggregatedFrequencyLineDataEntityTreeNode);
                    }
                    NotifyChildAdded(m_aggregatedScalarDataEntityTreeNode);
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        #region event handlers

        /// <summary>
        /// Forwards both functions and enables removal notifications, unlike the initial call in
        /// the constructor.
        /// </summary>
        private void OnSpectrumFunctionChanged(CmSpectrumFunction oldFunction, CmSpectrumFunction newFunction)
        {
            PulseNotifyEvents(oldFunction, newFunction, true);
        }

        #endregion // event handlers
        #endregion // cross notify events

        #endregion
        #region private members

        /// <summary>
        /// Set once in the constructor and kept even while hidden, so a later function change can
        /// show them again without rebuilding them.
        /// </summary>
        private DominantBasketDataEntityTreeNode m_dominantBasketDataEntityTreeNode;
        private CmAggregatedScalarDataEntityTreeNode m_aggregatedScalarDataEntityTreeNode;
        private CmAggregatedFrequencyLineDataEntityTreeNode m_aggregatedFrequencyLineDataEntityTreeNode;

        #endregion // private members
    }
}
