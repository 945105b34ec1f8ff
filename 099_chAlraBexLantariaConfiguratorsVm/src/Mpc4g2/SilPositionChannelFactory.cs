/*
 * Single-channel factory for SIL devices using the position descriptor; BuildProcessing creates a
 * new Mpc4g2SilPositionProcessingBlock. Both taper factories use it to build their X and Y
 * channels.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class SilPositionChannelFactory : SilSingleChannelAndProcessingFactory
    {
        public override ProcessingBlockDescriptor Descriptor => Mpc4g2PositionProcessingBlock.Descriptor;

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            return new Mpc4g2SilPositionProcessingBlock();
        }
    }
}
