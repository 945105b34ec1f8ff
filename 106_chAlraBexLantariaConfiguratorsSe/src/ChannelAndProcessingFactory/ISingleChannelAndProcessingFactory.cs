using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;

/// <summary>
///     Interface for single channel (one channel + one processing block) factories
/// </summary>
public interface ISingleChannelAndProcessingFactory : IChannelAndProcessingFactory
{
    /// <summary>
    ///     Creates a new single input channel.
    /// </summary>
    /// <param name="configurationNodeType">The type of created channel and processing block(parameters) node.</param>
    /// <param name="channelName">The input channel name.</param>
    ISingleChannel CreateSingleChannelAndProcessing(SingleChannelProperties singleChannelProperties, ConfigurationNodeType configurationNodeType, string channelName);
}
