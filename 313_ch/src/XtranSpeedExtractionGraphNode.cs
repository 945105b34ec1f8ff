/// <summary>
/// Graph node for an Xtran speed extraction, adding no members to its extraction base.
/// </summary>
internal class XtranSpeedExtractionGraphNode : ExtractionGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranSpeedExtraction>
{
	public XtranSpeedExtractionGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranSpeedExtraction extraction)
		: base(extraction)
	{
	}
}
