/*
 * Single-channel factory for SIL devices that reports the shaft axial position collar descriptor.
 * BuildProcessing returns a fresh Mpc4g2SilShaftAxialPositionCollarProcessingBlock for each
 * channel the base class builds.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class SilShaftAxialPositionCollarChannelFactory : SilSingleChannelAndProcessingFactory
    {
        public override ProcessingBlockDescriptor Descriptor => Mpc4g2ShaftAxialPositionCollarProcessingBlock.Descriptor;

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            return new Mpc4g2SilShaftAxialPositionCollarProcessingBlock();
        }
    }
}
