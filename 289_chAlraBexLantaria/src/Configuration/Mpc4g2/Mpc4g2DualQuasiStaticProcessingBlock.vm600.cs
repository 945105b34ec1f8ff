using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract partial class Mpc4g2DualQuasiStaticProcessingBlock
	{
		public new Mpc4g2QuasiStaticProcessingBlock ProcessingBlockX => base.ProcessingBlockX as Mpc4g2QuasiStaticProcessingBlock;

		public new Mpc4g2QuasiStaticProcessingBlock ProcessingBlockY => base.ProcessingBlockY as Mpc4g2QuasiStaticProcessingBlock;
	}
}
