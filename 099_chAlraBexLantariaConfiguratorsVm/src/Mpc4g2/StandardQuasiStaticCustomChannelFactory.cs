/*
 * Supplies the descriptor and a new standard processing block for MPC4 G2 quasi-static custom
 * single channels. The descriptor is fixed when the factory is constructed.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticCustom;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardQuasiStaticCustomChannelFactory : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor { get; }

    public StandardQuasiStaticCustomChannelFactory()
    {
        Descriptor = Mpc4g2QuasiStaticCustomProcessingBlock.Descriptor;
    }

    /// <summary>
    /// Each call returns its own processing block.
    /// </summary>
    protected override Mpc4g2ProcessingBlock BuildProcessing()
    {
        return new Mpc4g2StandardQuasiStaticCustomProcessingBlock();
    }
}
