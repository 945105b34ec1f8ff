/*
 * Abstract base for graph nodes wrapping an extraction of type D, which it passes unchanged to the
 * configuration-node base.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
internal abstract class ExtractionGraphNode<D> : ConfigurationNodeGraphNode<D> where D : DmsXtranExtraction
{
    // Constructors
    protected ExtractionGraphNode(D extraction)
        : base(extraction)
    {
    } // ExtractionGraphNode
} // ExtractionGraphNode
