/// <summary>
/// Graph node for an Xtran time-domain extraction, adding no members to its extraction base.
/// </summary>
internal class XtranTimeDomainExtractionGraphNode : ExtractionGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranTimeDomainExtraction>
{
	public XtranTimeDomainExtractionGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranTimeDomainExtraction extraction)
		: base(extraction)
	{
	}
}
