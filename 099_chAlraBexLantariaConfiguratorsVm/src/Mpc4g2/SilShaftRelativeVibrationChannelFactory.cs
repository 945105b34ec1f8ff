/*
 * Single-channel factory for SIL devices that reports the shaft-relative descriptor.
 * BuildProcessing returns a new Mpc4g2SilShaftRelativeProcessingBlock, and the dual shaft-relative
 * factory uses this factory for its X and Y channels.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class SilShaftRelativeVibrationChannelFactory : SilSingleChannelAndProcessingFactory
    {
        public override ProcessingBlockDescriptor Descriptor => Mpc4g2ShaftRelativeProcessingBlock.Descriptor;

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            return new Mpc4g2SilShaftRelativeProcessingBlock();
        }
    }
}
