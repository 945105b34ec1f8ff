/*
 * Supplies the descriptor and a new standard processing block for MPC4 G2 position single
 * channels. The descriptor is read from the static on each access.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Position;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardPositionChannelFactory : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2PositionProcessingBlock.Descriptor;

    /// <summary>
    /// Each call yields a distinct processing block.
    /// </summary>
    protected override Mpc4g2ProcessingBlock BuildProcessing()
    {
        return new Mpc4g2StandardPositionProcessingBlock();
    }
}
