/*
 * Builds and maintains the hardware-view tree node for one hydro layer, whose children are its
 * probe nodes, nodes for its data entities and a pole gap group node. The constructor reads the
 * layer's configuration and creates one child node per probe and per data entity, then the group
 * node, announcing each through NotifyChildAdded. Adding probes (new or pasted) and removing them
 * changes both the configuration's Probes list and the tree, then renumbers default probe names.
 * GetChildren returns the children in a fixed order: probes, then data entities, then the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Machinery.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes {

    internal class HydroLayerTreeNode : HierarchicalTreeNode<HydroLayerGraphNode, HydroLayer, HydroProcessingBlockTreeNode> {

        /// <summary>
        /// Probe children in the order they were created; this list is also the one renamed in
        /// UpdateChildrenNames.
        /// </summary>
        private readonly List<HydroProbeTreeNode> m_probeNodes;
        private readonly List<IHierarchicalTreeNode> m_dataEntities;
        private HydroPoleGapGroupTreeNode m_poleGapGroupNode;

        public override int SortIndex => Object.SortIndex;

        public HydroLayerTreeNode( HydroLayerGraphNode hydroLayerGraphNode, IConfiguratorTreeFactory factory )
            : base( hydroLayerGraphNode, ConfigurationView.Hardware, factory ) {
            // Capacities are taken from the configuration counts, since exactly one node is
            // created per probe and per data entity below.
            m_probeNodes = new List<HydroProbeTreeNode>( hydroLayerGraphNode.ConfigurationObject.Probes.Count );
            m_dataEntities = new List<IHierarchicalTreeNode>( hydroLayerGraphNode.ConfigurationObject.HydroDataEntities.Count );

            // Called before any probe node exists, so here it only fills empty configurator names;
            // there are no nodes to notify yet.
            UpdateChildrenNames();

            foreach( HydroProbe probe in hydroLayerGraphNode.ConfigurationObject.Probes ) {
                CreateProbeTreeNode( probe, factory );
            }

            foreach( HydroDataEntity hydroDataEntity in hydroLayerGraphNode.ConfigurationObject.HydroDataEntities ) {
                CreateDataEntityTreeNode( hydroDataEntity );
            }

            CreatePoleGapGroupTreeNode( hydroLayerGraphNode.ConfigurationObject.PoleGapGroup );
        }

        /// <summary>
        /// Only probe nodes are handled; any other node type is ignored. The tree side is detached
        /// and announced before the probe leaves the configuration, and renaming runs last so it
        /// numbers the remaining probes.
        /// </summary>
        public override void RemoveChildNode( IHierarchicalTreeNode node ) {
            var probeNode = node as HydroProbeTreeNode;
            if( probeNode != null ) {
                m_probeNodes.Remove( probeNode );
                probeNode.Parent = null;
                NotifyChildRemoved( probeNode );

                Object.Probes.Remove( probeNode.Object );
                UpdateChildrenNames();
            }
        }

        /// <summary>
        /// The single action offers adding a probe either freshly built (CreateNewProbe) or from a
        /// pasted configuration node (PasteNewProbe).
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions() {
            return
            new IConfiguratorTreeNodeAction[] {
                new NewChildTreeNodeAction(HydroConfigurationNodeTypeProvider.Probe,
                                           new Guid(NodeGuidTranscieverHydro.HydroProbeTreeNodeGuid),
                                           CreateNewProbe,
                                           PasteNewProbe),
            };
        }

        protected override IEnumerable<T> GetChildren<T>() {
            // OfType filters to the requested type and drops null entries; probes come before data
            // entities.
            var nodes = m_probeNodes.Concat( m_dataEntities ).OfType<T>().ToList();
            // The cast goes through object because the compiler cannot convert the concrete field
            // type to an open T; a null group fails the is test and is left out.
            if( m_poleGapGroupNode is T ) {
                nodes.Add( (T)(object)m_poleGapGroupNode );
            }

            return nodes;
        }

        protected override Type[] GetPaneTypes() {
            return new[] { typeof( HydroLayerPane ) };
        }

        private IConfiguratorTreeNode CreateProbeTreeNode( HydroProbe hydroProbe, IConfiguratorTreeFactory factory ) {
            var probeNode = new HydroProbeTreeNode( ConfiguratorGraphFactory.GetNode( hydroProbe, e => new HydroProbeGraphNode( e ) ), factory );

            m_probeNodes.Add( probeNode );
            // The parent is set after adding to the list, so the child is linked before the added
            // notification fires.
            probeNode.Parent = this;

            NotifyChildAdded( probeNode );

            return probeNode;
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

        /// <summary>
        /// Numbering follows each probe's position in the configuration, not the count of unnamed
        /// ones: with names "", "A", "" the first and third get the probe format with 1 and 3.
        /// Names that are already set are kept, so removing a probe does not shift other names.
        /// </summary>
        private void UpdateChildrenNames() {
            int probeNum = 1;
            foreach( HydroProbe probe in Object.Probes ) {
                if( String.Empty == probe.ConfiguratorName ) {
                    probe.ConfiguratorName = String.Format( Resources.ProbeFormat, probeNum );
                }

                probeNum++;
            }

            foreach( HydroProbeTreeNode probeNode in m_probeNodes ) {
                probeNode.NotifyNameUpdated();
            }
        }

        private IConfiguratorTreeNode CreateNewProbe( NewChildTreeNodeAction sender, IWin32Window guiowner,
                                                             IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory ) {
            // Create new probe with correct default name
            var probe = new HydroProbe( Object.Root.IdProvider, Object.ProcessingBlock.PoleCount ) { HydroLayer = Object };

            // Insert probe in configuration
            Object.Probes.Add( probe );

            // Runs after the probe is added so it gets a numbered name if its configurator name is
            // empty; its node does not exist yet and is created below.
            UpdateChildrenNames();

            // This sets Name, a separate property from the configurator name filled in by
            // UpdateChildrenNames.
            probe.Name = Resources.DefaultPoleName;

            return CreateProbeTreeNode( probe, factory );
        }

        private IConfiguratorTreeNode PasteNewProbe( NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode,
                                                            IConfigurationNode configurationNode, IConfiguratorTreeFactory factory ) {
            var probe = configurationNode as HydroProbe;
            if( probe == null ) {
                // Paste only accepts HydroProbe; any other configuration node, or null, fails here
                // before the configuration is touched.
                throw new ArgumentException( "Unknown configuration node passed.", "configurationNode" );
            }

            // Insert probe in configuration
            Object.Probes.Add( probe );

            UpdateChildrenNames();

            return CreateProbeTreeNode( probe, factory );
        }
    }
}
