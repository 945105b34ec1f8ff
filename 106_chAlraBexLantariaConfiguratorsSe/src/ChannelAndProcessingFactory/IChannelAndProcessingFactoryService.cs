using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;

/// <summary>
/// Registry of channel and processing factories, with lookups by descriptor or by node type for a
/// given slot.
/// </summary>
public interface IChannelAndProcessingFactoryService
{
    /// <summary>
    /// Adds a factory to the registry, which GetFactories then returns.
    /// </summary>
    void RegisterFactory(IChannelAndProcessingFactory factory);

    /// <summary>
    /// Returns all registered factories, whether or not they fit any particular slot.
    /// </summary>
    IEnumerable<IChannelAndProcessingFactory> GetFactories();

    /// <summary>
    /// Get a factory with the given processing block descriptor if the factory is compatible with the targetSlot type.
    /// </summary>
    IChannelAndProcessingFactory GetFactory(ProcessingBlockDescriptor processingBlockDescriptor, ISlot targetSlot);

    /// <summary>
    /// Get a set of factories with the given processing block type and with the targetSlot type.
    /// </summary>
    IEnumerable<IChannelAndProcessingFactory> GetFactories(IEnumerable<ConfigurationNodeType> processingBlockDescriptors, ISlot targetSlot);
}
