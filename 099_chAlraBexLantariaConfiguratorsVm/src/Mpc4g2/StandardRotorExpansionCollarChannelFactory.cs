/*
 * Configures a standard rotor expansion collar on the MPC4G2 by pairing the rotor expansion collar
 * descriptor with a freshly built standard processing block.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionCollar;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    /// <summary>
    /// Factory to configure a 'standard' Rotor Expansion Collar system with the MPC4G2.
    /// </summary>
    public class StandardRotorExpansionCollarChannelFactory : StandardSingleChannelAndProcessingFactory
    {
	    /// <summary>
	    /// The descriptor comes from the general rotor expansion collar block type, not from the
	    /// standard block that BuildProcessing creates.
	    /// </summary>
	    public override ProcessingBlockDescriptor Descriptor => Mpc4g2RotorExpansionCollarProcessingBlock.Descriptor;

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            // Each call returns a new instance, so no block is reused across calls.
            return new Mpc4g2StandardRotorExpansionCollarProcessingBlock();
        }
    }
}
