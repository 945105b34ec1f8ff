/*
 * Declares a factory that says whether it applies to a channel type and creates channel
 * properties.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelPropertiesFactory;

public interface IChannelPropertiesFactory
{
    bool IsApplicable(ChannelType channelType);

    ChannelProperties CreateChannelProperties();
}
