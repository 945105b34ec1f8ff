/*
 * Plugs the CM package into the configurator. It names the package, reads its content definition
 * from an embedded resource, and registers how processing blocks appear in the hardware tree and
 * how three processing types get graph nodes. When a processing block is created, the
 * initialization handler fills it with one spectral bands, one spectral lines and one peak hold
 * processing, each already holding its default data entities.
 */
using System.Linq;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm;

public class Loader : AbstractLoader
{
    public override PackageIdentifier Package => CmGlobalProvider.PackageId;

    public override XmlDocument GetContentDefinition()
    {
        // The resource is looked up in the assembly that runs this code, so the XML has to be
        // embedded there under this name.
        return GetContentDefinition(Assembly.GetExecutingAssembly(), "Content.ContentDefinition.xml");
    }

    public override void RegisterTreeNodeBuilders()
    {
        // The tree node gets its graph node from the graph factory, which is given a lambda that
        // wraps the configuration node in a new CmProcessingBlockGraphNode;
        // InstanceInitializationHandler is passed as the handler that seeds a block's default
        // processings.
        ConfiguratorTreeFactory.RegisterHierarchicalBuilder<CmProcessingBlock>
        (
            ConfigurationView.Hardware,
            (n, f) => new CmProcessingBlockTreeNode(ConfiguratorGraphFactory.GetNode<CmProcessingBlock, CmProcessingBlockGraphNode>(n, _ => new CmProcessingBlockGraphNode(n)), f),
            InstanceInitializationHandler,
            null,
            null
        );
    }

    public override void RegisterGraphNodeBuilders()
    {
        ConfiguratorGraphFactory.RegisterBuilder<CmSpectralBandsProcessing>((a) => new CmSpectralBandsProcessingGraphNode(a));
        ConfiguratorGraphFactory.RegisterBuilder<CmSpectralLinesProcessing>((a) => new CmSpectralLinesProcessingGraphNode(a));
        ConfiguratorGraphFactory.RegisterBuilder<CmPeakHoldProcessing>((a) => new CmPeakHoldProcessingGraphNode(a));
    }

    public override void Load()
    {
    }

    /// <summary>
    /// Nodes that are not processing blocks are left unchanged.
    /// </summary>
    private static void InstanceInitializationHandler(IConfigurationNode configurationNode)
    {
        if (configurationNode is CmProcessingBlock cmProcessingBlock)
        {
            // The name is derived from the block's existing processings of the same type and the
            // type provider's name.
            var cmSpectralBandsProcessing = new CmSpectralBandsProcessing
            {
                Name = ConfigurationAutoNaming.GetCreatedObjectName(cmProcessingBlock.Processings.OfType<CmSpectralBandsProcessing>(), CmConfigurationNodeTypeProvider.SpectralBandsProcessing.Name),
            };

            cmSpectralBandsProcessing.CompositeBandSpectrumDataEntities.Add(
                LogicalView.CompositeBandSpectrumDataEntityTreeNode.CreateNewConfigurationNode(cmSpectralBandsProcessing, CmConfigurationNodeTypeProvider.CompositeBandSpectrum.Name)
            );
            // Unlike the composite band spectrum, the extraction is created with the extraction
            // collection itself as its parent argument.
            cmSpectralBandsProcessing.BandAggregationExtractions.Add(
               LogicalView.BandAggregationExtractionTreeNode.CreateNewConfigurationNode(cmSpectralBandsProcessing.BandAggregationExtractions, CmConfigurationNodeTypeProvider.BandAggregationExtraction.Name)
            );

            // Each processing is added to the block only after its children are created, and
            // before the next processing is named.
            cmProcessingBlock.Processings.Add(cmSpectralBandsProcessing);

            // Add SpectralLinesProcessing
            var cmSpectralLinesProcessing = new CmSpectralLinesProcessing()
            {
                Name = ConfigurationAutoNaming.GetCreatedObjectName(cmProcessingBlock.Processings.OfType<CmSpectralLinesProcessing>(), CmConfigurationNodeTypeProvider.SpectralLinesProcessing.Name)
            };

            cmSpectralLinesProcessing.CompositeLineSpectrumDataEntities.Add(
                LogicalView.CompositeLineSpectrumDataEntityTreeNode.CreateNewConfigurationNode(cmSpectralLinesProcessing, CmConfigurationNodeTypeProvider.CompositeLineSpectrum.Name)
            );

            cmProcessingBlock.Processings.Add(cmSpectralLinesProcessing);

            // Add PeakHoldProcessing
            var cmPeakHoldProcessing = new CmPeakHoldProcessing()
            {
                Name = ConfigurationAutoNaming.GetCreatedObjectName(cmProcessingBlock.Processings.OfType<CmPeakHoldProcessing>(), CmConfigurationNodeTypeProvider.PeakHoldProcessing.Name)
            };

            // Peak hold gets one peak hold spectrum entity, created against the processing it
            // belongs to.
            cmPeakHoldProcessing.PeakHoldSpectrumDataEntities.Add(
                LogicalView.PeakHoldSpectrumDataEntityTreeNode.CreateNewConfigurationNode(cmPeakHoldProcessing, CmConfigurationNodeTypeProvider.PeakHoldSpectrum.Name)
            );

            cmProcessingBlock.Processings.Add(cmPeakHoldProcessing);
        }
    }
}
