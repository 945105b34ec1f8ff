using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.Channel;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel
{
    public class Mpc4g2NewChannelInformation : NewChannelInformation<Mpc4g2Channel>
    {
        public Mpc4g2NewChannelInformation(Dictionary<ChannelType, Slot<Mpc4g2Channel>> targetSlots, IChannelAndProcessingFactoryService channelAndProcessingFactoryService)
            : base(targetSlots, channelAndProcessingFactoryService)
        {
        }
    }
}
