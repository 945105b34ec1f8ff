/*
 * Concrete graph node for a frequency-domain extraction; it adds no members and hands the
 * extraction to the generic extraction base.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
internal class FrequencyDomainExtractionGraphNode : ExtractionGraphNode<DmsXtranFrequencyDomainExtraction>
{
    // Constructors
    public FrequencyDomainExtractionGraphNode(DmsXtranFrequencyDomainExtraction extraction)
        : base(extraction)
    {
    } // FrequencyDomainExtractionGraphNode
} // FrequencyDomainExtractionGraphNode
