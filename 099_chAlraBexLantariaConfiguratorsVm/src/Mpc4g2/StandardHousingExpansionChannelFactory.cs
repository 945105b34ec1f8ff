/*
 * Supplies the descriptor and a new standard processing block for MPC4 G2 housing expansion single
 * channels. The descriptor is read from the static on every access.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.HousingExpansion;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardHousingExpansionChannelFactory : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2HousingExpansionProcessingBlock.Descriptor;

    /// <summary>
    /// Each call returns a separate processing block instance.
    /// </summary>
    protected override Mpc4g2ProcessingBlock BuildProcessing()
    {
        return new Mpc4g2StandardHousingExpansionProcessingBlock();
    }
}
