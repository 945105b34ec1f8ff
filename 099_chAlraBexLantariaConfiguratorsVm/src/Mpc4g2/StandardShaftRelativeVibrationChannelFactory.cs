/*
 * Names the shaft-relative vibration descriptor and builds a new
 * Mpc4g2StandardShaftRelativeProcessingBlock for the inherited single-channel factory, which
 * accepts only slots under an Mpc4g2StandardDevice.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative;

public class StandardShaftRelativeVibrationChannelFactory
    : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2ShaftRelativeProcessingBlock.Descriptor;

    protected override Mpc4g2ProcessingBlock BuildProcessing() => new Mpc4g2StandardShaftRelativeProcessingBlock();
}
