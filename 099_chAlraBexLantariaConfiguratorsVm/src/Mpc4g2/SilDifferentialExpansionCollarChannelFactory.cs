/*
 * Builds a single SIL differential expansion collar channel: the descriptor is the static collar
 * descriptor, and each call to BuildProcessing returns a new SIL collar block.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    using Lantaria.Common.Configuration.Hardware.Descriptor;
    using Lantaria.Common.Configuration.Sensors;
    using Configuration.Mpc4g2;
    using Lantaria.Vm600.Mpc4g2.Configuration;

    public class SilDifferentialExpansionCollarChannelFactory : SilSingleChannelAndProcessingFactory
    {
        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DifferentialExpansionCollarProcessingBlock.Descriptor;

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            return new Mpc4g2SilDifferentialExpansionCollarProcessingBlock();
        }
    }
}
