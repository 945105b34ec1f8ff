/// <summary>
/// Graph node for an Xtran dynamic input channel, with the shared input-channel behaviour.
/// </summary>
internal class XtranDynamicInputChannelGraphNode : XtranInputChannelGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranDynamicInputChannel>
{
	public XtranDynamicInputChannelGraphNode(ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranDynamicInputChannel inputChannel)
		: base(inputChannel)
	{
	}
}
