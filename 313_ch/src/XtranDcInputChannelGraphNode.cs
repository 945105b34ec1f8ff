/// <summary>
/// Graph node for an Xtran DC input channel, with the shared input-channel behaviour.
/// </summary>
internal class XtranDcInputChannelGraphNode : XtranInputChannelGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranDcInputChannel>
{
	public XtranDcInputChannelGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranDcInputChannel inputChannel)
		: base(inputChannel)
	{
	}
}
