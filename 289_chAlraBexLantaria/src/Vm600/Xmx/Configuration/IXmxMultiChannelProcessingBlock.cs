/*
 * A processing block that can report whether a given single channel may be pasted into a slot.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxMultiChannelProcessingBlock : IXmxProcessingBlock, IVm600ProcessingBlock // It inherits interface from IXmxProcessingBlock
{
    bool CanPasteChannel(ISlot slot, XmxSingleChannel singleChannelToPaste);
}
