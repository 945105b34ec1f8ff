/*
 * Factory that accepts only ChannelType.Quad and returns a new QuadChannelProperties instance on
 * each call; ChannelPropertiesFactoryManager registers it in its static constructor.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelPropertiesFactory
{
    public class QuadChannelPropertiesFactory : IChannelPropertiesFactory
    {
        public bool IsApplicable(ChannelType channelType)
        {
            return channelType == ChannelType.Quad;
        }

        public ChannelProperties CreateChannelProperties()
        {
            return new QuadChannelProperties();
        }
    }
}
