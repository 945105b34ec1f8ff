/*
 * Shaft eccentricity variant of the standard-device single-channel factory. Only the descriptor
 * and the processing block built by BuildProcessing are specific to it; everything else is
 * inherited.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftEccentricity;

public class StandardShaftEccentricityChannelFactory
    : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2ShaftEccentricityProcessingBlock.Descriptor;

    protected override Mpc4g2ProcessingBlock BuildProcessing() => new Mpc4g2StandardShaftEccentricityProcessingBlock();
}
