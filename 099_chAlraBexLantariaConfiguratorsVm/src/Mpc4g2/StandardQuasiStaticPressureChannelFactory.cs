/*
 * Supplies the descriptor and a new standard processing block for MPC4 G2 quasi-static pressure
 * single channels. The descriptor is read from the static on every access.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticPressure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardQuasiStaticPressureChannelFactory : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2QuasiStaticPressureProcessingBlock.Descriptor;

    /// <summary>
    /// A new block is made on every call.
    /// </summary>
    protected override Mpc4g2ProcessingBlock BuildProcessing()
    {
        return new Mpc4g2StandardQuasiStaticPressureProcessingBlock();
    }
}
