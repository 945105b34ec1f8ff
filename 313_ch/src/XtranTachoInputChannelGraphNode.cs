/// <summary>
/// Graph node for an Xtran tacho input channel, with the shared input-channel behaviour.
/// </summary>
internal class XtranTachoInputChannelGraphNode : XtranInputChannelGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranTachoInputChannel>
{
	public XtranTachoInputChannelGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranTachoInputChannel inputChannel)
		: base(inputChannel)
	{
	}
}
