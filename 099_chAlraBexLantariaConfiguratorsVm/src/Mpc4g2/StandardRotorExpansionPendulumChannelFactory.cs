/*
 * Supplies the rotor-expansion pendulum descriptor and processing block to the inherited
 * single-channel factory. StandardSingleChannelAndProcessingFactory limits that factory to slots
 * whose parent is an Mpc4g2StandardDevice.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;

public class StandardRotorExpansionPendulumChannelFactory
    : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2RotorExpansionPendulumProcessingBlock.Descriptor;

    protected override Mpc4g2ProcessingBlock BuildProcessing() => new Mpc4g2StandardRotorExpansionPendulumProcessingBlock();
}
