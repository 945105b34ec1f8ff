using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;

/// <see cref="ISingleChannelAndProcessingFactory"/>
public interface IChannelAndProcessingFactory
{
    /// <summary>
    /// The processing block this factory builds.
    /// </summary>
    ProcessingBlockDescriptor Descriptor { get; }

    /// <summary>
    /// Checks both the slot and the targeted processing block, unlike the single-argument overload,
    /// which checks the slot only.
    /// </summary>
    bool IsCompatible(ISlot slot, ProcessingBlockDescriptor targetProcessingBlock);

    /// <summary>
    /// Indicate if the ChannelAndProcessing factory is compatible with the given slot, independently of the given processing block. 
    /// </summary>
    /// <see cref="IsCompatible(ch.AlraBex.Lantaria.Common.Configuration.Slots.ISlot,ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ProcessingBlockDescriptor)"/>
    /// <returns>True if the factory is compatible.</returns>
    bool IsCompatible(ISlot slot);

    /// <summary>
    /// Builds a channel from the given properties and assigns it to the slot. Call it only after
    /// IsCompatible has returned true for that slot.
    /// </summary>
    void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties);
}
