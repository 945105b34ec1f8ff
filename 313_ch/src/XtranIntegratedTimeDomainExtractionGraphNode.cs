/// <summary>
/// Graph node for an Xtran integrated time-domain extraction, adding no members to its extraction
/// base.
/// </summary>
internal class XtranIntegratedTimeDomainExtractionGraphNode : ExtractionGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranIntegratedTimeDomainExtraction>
{
	public XtranIntegratedTimeDomainExtractionGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranIntegratedTimeDomainExtraction extraction)
		: base(extraction)
	{
	}
}
