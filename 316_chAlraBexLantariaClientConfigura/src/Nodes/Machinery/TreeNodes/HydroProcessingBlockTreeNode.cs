/*
 * Builds the hardware-view tree node for a hydro processing block, whose children are only layer
 * nodes. The constructor creates one HydroLayerTreeNode per configured layer, and each of those
 * builds its own probe and data entity children in turn. A single child action lets the user add a
 * new layer or paste one: both paths insert the layer into the block's configuration and then
 * create and attach its tree node. The node is hidden from the gallery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Machinery.TreeNodes {

    internal class HydroProcessingBlockTreeNode : XmlChildHierarchicalTreeNode<HydroProcessingBlockGraphNode, HydroProcessingBlock> {

        /// <summary>
        /// Layer children in creation order, matching the order of the configuration's Layers at
        /// construction.
        /// </summary>
        private readonly List<HydroLayerTreeNode> m_layerNodes;

        public override bool IsVisibleInGallery => false;


        public HydroProcessingBlockTreeNode( HydroProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory )
            : base( graphNode, ConfigurationView.Hardware, factory ) {
            m_layerNodes = new List<HydroLayerTreeNode>( graphNode.ConfigurationObject.Layers.Count );

            foreach( HydroLayer hydroLayer in graphNode.ConfigurationObject.Layers ) {
                CreateLayerTreeNode( hydroLayer, factory );
            }
        }

        /// <summary>
        /// Only layer nodes are handled; other node types are ignored. The node is detached from
        /// this parent and the removal is announced.
        /// </summary>
        public override void RemoveChildNode( IHierarchicalTreeNode node ) {
            var layerNode = node as HydroLayerTreeNode;
            if( layerNode != null ) {
                m_layerNodes.Remove( layerNode );
                layerNode.Parent = null;
                NotifyChildRemoved( layerNode );
            }
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions() {
            return
                new IConfiguratorTreeNodeAction[] {
                    new NewChildTreeNodeAction(HydroConfigurationNodeTypeProvider.Layer,
                                               new Guid(NodeGuidTranscieverHydro.HydroLayerTreeNodeGuid),
                                               CreateNodeFromNewLayer,
                                               CreateNodeFromPastLayer),

                };
        }

        protected override IEnumerable<T> GetChildren<T>() {
            // Cast rather than OfType, so enumerating with a T that layer nodes cannot be
            // converted to throws InvalidCastException.
            return m_layerNodes.Cast<T>();
        }

        protected override Type[] GetPaneTypes() {
            return new[] { typeof( HydroProcessingBlockPane ) };
        }

        private IConfiguratorTreeNode CreateLayerTreeNode( HydroLayer hydroLayer, IConfiguratorTreeFactory factory ) {
            // The graph node comes from ConfiguratorGraphFactory, with a lambda that builds a
            // HydroLayerGraphNode for the layer.
            var layerNode = new HydroLayerTreeNode( ConfiguratorGraphFactory.GetNode( hydroLayer, e => new HydroLayerGraphNode( e ) ), factory );

            m_layerNodes.Add( layerNode );
            layerNode.Parent = this;

            NotifyChildAdded( layerNode );

            return layerNode;
        }

        private IConfiguratorTreeNode CreateNodeFromPastLayer( NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory ) {
            var hydroLayer = configurationNode as HydroLayer;
            // Paste only accepts HydroLayer; any other node, or null, fails before the
            // configuration changes.
            if( hydroLayer == null ) {
                throw new ArgumentException( "Unknown configuration node passed.", "configurationNode" );
            }

            // Insert layer in configuration
            Object.Layers.Add( hydroLayer );

            return CreateLayerTreeNode( hydroLayer, factory );
        }

        private IConfiguratorTreeNode CreateNodeFromNewLayer( NewChildTreeNodeAction sender, IWin32Window guiowner,
                                                                     IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory ) {
            // The new layer takes the block's pole count and ID provider from the configuration
            // root.
            var newlayer = new HydroLayer( Object.Root.IdProvider, Object.PoleCount );
            Object.Layers.Add( newlayer );

            // The name is assigned after the layer is in Layers, and before its tree node is
            // built, so the node starts with that name.
            newlayer.Name = sender.GetCreatedObjectName( this );

            return CreateLayerTreeNode( newlayer, factory );
        }
    }
}
