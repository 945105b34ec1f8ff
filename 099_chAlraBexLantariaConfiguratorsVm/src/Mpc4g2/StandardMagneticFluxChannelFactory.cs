/*
 * Supplies the descriptor and a new standard processing block for MPC4 G2 magnetic flux single
 * channels. The descriptor is captured once when the factory is constructed.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardMagneticFluxChannelFactory : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor { get; }

    public StandardMagneticFluxChannelFactory()
    {
        Descriptor = Mpc4g2MagneticFluxProcessingBlock.Descriptor;
    }

    /// <summary>
    /// A fresh block is created on every call.
    /// </summary>
    protected override Mpc4g2ProcessingBlock BuildProcessing()
    {
        return new Mpc4g2StandardMagneticFluxProcessingBlock();
    }
}
