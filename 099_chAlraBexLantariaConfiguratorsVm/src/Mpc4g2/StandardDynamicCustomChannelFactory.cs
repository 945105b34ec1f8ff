/*
 * Supplies the descriptor and a new standard processing block for MPC4 G2 dynamic custom single
 * channels. The descriptor is read once in the constructor.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardDynamicCustomChannelFactory : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor { get; }

    public StandardDynamicCustomChannelFactory()
    {
        Descriptor = Mpc4g2DynamicCustomProcessingBlock.Descriptor;
    }

    /// <summary>
    /// Returns a new block on each call, so channels never share one.
    /// </summary>
    protected override Mpc4g2ProcessingBlock BuildProcessing()
    {
        return new Mpc4g2StandardDynamicCustomProcessingBlock();
    }
}
