/*
 * Machinery-view tree node for a HydroGenerator, built on XmlChildHierarchicalTreeNode, which
 * takes no parent type argument. It opens a single HydroGeneratorPane.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Machinery.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Machinery.TreeNodes;

/// <summary>
///     Represents a branch of the Configurator tree that corresponds to a HydroGenerator
/// </summary>
internal class HydroGeneratorTreeNode(
    HydroGeneratorGraphNode generatorGraphNode,
    IConfiguratorTreeFactory factory)
    : XmlChildHierarchicalTreeNode<HydroGeneratorGraphNode, HydroGenerator>(
        generatorGraphNode,
        ConfigurationView.Machinery,
        factory)
{
    /// <summary>
    /// Overrides the gallery flag to true; the copy, paste and delete flags keep the base defaults.
    /// </summary>
    public override bool IsVisibleInGallery => true;

    protected override Type[] GetPaneTypes()
    {
        return
        [
            typeof(HydroGeneratorPane)
        ];
    }
}
