/// <summary>
/// Graph node for an Xtran advanced logical function, adding no members to its generic base.
/// </summary>
internal class XtranAdvancedLogicalFunctionGraphNode : DmsLogicalFunctionGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranAdvancedLogicalFunction>
{
	public XtranAdvancedLogicalFunctionGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranAdvancedLogicalFunction logicalFunction)
		: base(logicalFunction)
	{
	}
}
