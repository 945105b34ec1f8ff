namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract partial class Mpc4g2DualProcessingBlock
	{
		public Mpc4g2SingleProcessingBlock ProcessingBlockX => (Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2SingleProcessingBlock;

		public Mpc4g2SingleProcessingBlock ProcessingBlockY => (Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2SingleProcessingBlock;
	}
}
