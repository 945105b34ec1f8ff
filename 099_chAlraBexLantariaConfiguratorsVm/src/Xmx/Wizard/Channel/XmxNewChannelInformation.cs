using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.Channel;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel
{
    public class XmxNewChannelInformation : NewChannelInformation<XmxChannel>
    {
        public XmxNewChannelInformation(Dictionary<ChannelType, Slot<XmxChannel>> targetSlots, IChannelAndProcessingFactoryService channelAndProcessingFactoryService)
            : base(targetSlots, channelAndProcessingFactoryService)
        {
        }

        public DescribedMachineComponent MachineComponentToConnect { get; set; }

        public MachineComponentPointLocationDescriptor SelectedMachinePointLocation { get; set; }

        public IEnumerable<MachineComponentPointLocationDescriptor> GetPossibleMachineComponentPointLocation()
        {
            if (MachineComponentToConnect == null || SelectedProcessing == null)
            {
                return null;
            }

            return MachineComponentProcessingBlockCompatibilityManager.Instance.GetCompatiblePointLocations(SelectedProcessing.ProcessingBlockNodeType, MachineComponentToConnect);
        }
    }
}
