/// <summary>
/// Graph node for an Xtran basic logical function, adding no members to its generic base.
/// </summary>
internal class XtranBasicLogicalFunctionGraphNode : DmsLogicalFunctionGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranBasicLogicalFunction>
{
	public XtranBasicLogicalFunctionGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranBasicLogicalFunction logicalFunction)
		: base(logicalFunction)
	{
	}
}
