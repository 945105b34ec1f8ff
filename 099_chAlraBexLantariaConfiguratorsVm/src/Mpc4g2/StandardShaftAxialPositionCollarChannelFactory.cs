/*
 * Standard-device single-channel factory for shaft axial position measured at a collar. It exposes
 * that processing block's descriptor and creates a new standard block each time BuildProcessing is
 * called.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionCollar;

public class StandardShaftAxialPositionCollarChannelFactory
    : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2ShaftAxialPositionCollarProcessingBlock.Descriptor;

    protected override Mpc4g2ProcessingBlock BuildProcessing() => new Mpc4g2StandardShaftAxialPositionCollarProcessingBlock();
}
