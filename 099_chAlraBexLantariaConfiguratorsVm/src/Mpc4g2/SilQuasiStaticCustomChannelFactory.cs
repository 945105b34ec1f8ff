/*
 * Single-channel factory for SIL devices that pairs the quasi-static custom descriptor with a new
 * Mpc4g2SilQuasiStaticCustomProcessingBlock on every BuildProcessing call. The descriptor is fixed
 * once in the constructor.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class SilQuasiStaticCustomChannelFactory : SilSingleChannelAndProcessingFactory
    {
        public override ProcessingBlockDescriptor Descriptor { get; }

        public SilQuasiStaticCustomChannelFactory()
        {
            Descriptor = Mpc4g2QuasiStaticCustomProcessingBlock.Descriptor;
        }

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            return new Mpc4g2SilQuasiStaticCustomProcessingBlock();
        }
    }
}
