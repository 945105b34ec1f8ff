/*
 * Supplies the tree node for a hydro generator in the machinery view. It adds no children or
 * actions of its own, marks itself as shown in the gallery, and opens HydroGeneratorPane as its
 * single editing pane; the remaining behaviour comes from the XML-child base class.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Machinery.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Common.Configuration;

using GeneratorConfiguration = ch.AlraBex.Lantaria.Configuration.Hydro.HydroGenerator;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Machinery.TreeNodes {
    internal class HydroGeneratorTreeNode : XmlChildHierarchicalTreeNode<HydroGeneratorGraphNode, GeneratorConfiguration> {

        public override bool IsVisibleInGallery => true;

        public HydroGeneratorTreeNode( HydroGeneratorGraphNode generatorGraphNode, IConfiguratorTreeFactory factory )
            : base( generatorGraphNode, ConfigurationView.Machinery, factory ) {
        }

        protected override Type[] GetPaneTypes() {
            return new[] { typeof( HydroGeneratorPane ) };
        }
    }
}
