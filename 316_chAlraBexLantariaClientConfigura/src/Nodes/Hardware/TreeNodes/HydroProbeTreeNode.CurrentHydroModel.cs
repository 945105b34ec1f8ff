/*
 * Builds the hardware-view tree node for one hydro probe, placed under a layer node that creates
 * it and sets its parent. Its children are nodes for the probe's data entities, built through the
 * tree factory, followed by one pole gap group node. The displayed name comes straight from the
 * probe's configurator name, which the parent layer fills in and announces when numbering probes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes {

    internal class HydroProbeTreeNode : HierarchicalTreeNode<Nodes.Hardware.GraphNodes.HydroProbeGraphNode, HydroProbe, HydroLayerTreeNode> {

        private readonly List<IHierarchicalTreeNode> m_dataEntities;
        private HydroPoleGapGroupTreeNode m_poleGapGroupNode;

        /// <summary>
        /// Read on each access rather than cached, so a name set by the layer's renumbering shows
        /// after NotifyNameUpdated.
        /// </summary>
        public override string Name {
            get {
                var configuration = GraphNode.ConfigurationObject as HydroProbe;
                // The graph node's configuration object is not a HydroProbe here, so an empty name
                // is shown instead of throwing.
                if( configuration == null ) {
                    return String.Empty;
                }

                return configuration.ConfiguratorName;
            }
        }

        public override int SortIndex => Object.SortIndex;

        public HydroProbeTreeNode( Nodes.Hardware.GraphNodes.HydroProbeGraphNode hydroProbeGraphNode, IConfiguratorTreeFactory factory )
            : base( hydroProbeGraphNode, ConfigurationView.Hardware, factory ) {
            m_dataEntities = new List<IHierarchicalTreeNode>( hydroProbeGraphNode.ConfigurationObject.HydroDataEntities.Count );

            foreach( HydroDataEntity hydroDataEntity in hydroProbeGraphNode.ConfigurationObject.HydroDataEntities ) {
                CreateDataEntityTreeNode( hydroDataEntity );
            }

            CreatePoleGapGroupTreeNode( hydroProbeGraphNode.ConfigurationObject.PoleGapGroup );
        }

        protected override Type[] GetPaneTypes() {
            return new[] { typeof( HydroProbePane ) };
        }

        protected override IEnumerable<T> GetChildren<T>() {
            // Data entities come first; OfType also drops any null entries.
            var nodes = m_dataEntities.OfType<T>().ToList();
            // The cast via object is needed for the generic T; a null group is not added.
            if( m_poleGapGroupNode is T ) {
                nodes.Add( (T)(object)m_poleGapGroupNode );
            }

            return nodes;
        }

        private void CreateDataEntityTreeNode( HydroDataEntity hydroDataEntity ) {
            var dataNode = ConfiguratorTreeFactory.Instance.BuildHierarchicalNode( hydroDataEntity, ConfigurationView.Hardware, true ) as HierarchicalTreeNode;
            m_dataEntities.Add( dataNode );

            NotifyChildAdded( dataNode );
        }

        private void CreatePoleGapGroupTreeNode( HydroPoleGapGroup poleGapGroup ) {
            m_poleGapGroupNode = ConfiguratorTreeFactory.Instance.BuildHierarchicalNode( poleGapGroup, ConfigurationView.Hardware, true ) as HydroPoleGapGroupTreeNode;
            NotifyChildAdded( m_poleGapGroupNode );
        }
    }
}
