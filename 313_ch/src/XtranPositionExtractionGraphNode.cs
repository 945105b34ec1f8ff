/// <summary>
/// Graph node for an Xtran position extraction, adding no members to its extraction base.
/// </summary>
internal class XtranPositionExtractionGraphNode : ExtractionGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranPositionExtraction>
{
	public XtranPositionExtractionGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranPositionExtraction extraction)
		: base(extraction)
	{
	}
}
