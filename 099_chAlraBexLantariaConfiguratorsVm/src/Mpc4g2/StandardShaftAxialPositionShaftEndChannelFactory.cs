/*
 * Gives the inherited single-channel factory the shaft-end axial position descriptor and a new
 * standard processing block on each BuildProcessing call. Compatibility checks come from
 * StandardSingleChannelAndProcessingFactory.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionShaftEnd;

public class StandardShaftAxialPositionShaftEndChannelFactory
    : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2ShaftAxialPositionShaftEndProcessingBlock.Descriptor;

    protected override Mpc4g2ProcessingBlock BuildProcessing() => new Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock();
}
