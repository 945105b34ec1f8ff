/*
 * Supplies the air gap processing block to the shared single-channel factory base: Descriptor
 * reports the block's static descriptor, and BuildProcessing returns a new block on each call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.AirGap;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory;

public class XmxAirGapChannelFactory : XmxSingleChannelAndProcessingFactory
{
    /// <inheritdoc />
    public override ProcessingBlockDescriptor Descriptor => XmxAirGapProcessingBlock.Descriptor;

    /// <inheritdoc />
    protected override XmxProcessingBlock BuildProcessing()
    {
        return new XmxAirGapProcessingBlock();
    }
}
