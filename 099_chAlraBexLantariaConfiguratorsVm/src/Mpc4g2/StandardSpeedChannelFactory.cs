/*
 * Standard-device speed channel factory. Besides its descriptor and processing block, it overrides
 * BuildAuxiliaryChannel to supply a tacho input channel.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed;

public class StandardSpeedChannelFactory
    : StandardSingleChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor => Mpc4g2StandardSpeedProcessingBlock.Descriptor;

    protected override Mpc4g2ProcessingBlock BuildProcessing() => new Mpc4g2StandardSpeedProcessingBlock();

    /// <summary>
    /// Builds the tacho channel on the properties' own sensor chain and copies the own sensor
    /// orientation. Each call returns a new instance.
    /// </summary>
    protected override IMpc4g2InputChannel BuildAuxiliaryChannel(SingleChannelProperties singleChannelProperties)
    {
        var auxiliarySlot = new Mpc4g2TachoInputChannel(singleChannelProperties.OwnSensorChain)
        {
            SensorOrientation = singleChannelProperties.OwnSensorOrientation
        };
        return auxiliarySlot;
    }
}
