namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcMultiChannelProcessingBlock : IXmcProcessingBlock
	{
	}
}
