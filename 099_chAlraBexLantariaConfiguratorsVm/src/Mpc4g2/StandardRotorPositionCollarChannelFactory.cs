/*
 * Plugs the rotor-position collar descriptor into the standard-device single-channel factory.
 * BuildProcessing returns a new Mpc4g2StandardRotorPositionCollarProcessingBlock on every call.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorPositionCollar;

public class StandardRotorPositionCollarChannelFactory
    : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2RotorPositionCollarProcessingBlock.Descriptor;

    protected override Mpc4g2ProcessingBlock BuildProcessing() => new Mpc4g2StandardRotorPositionCollarProcessingBlock();
}
