using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ProcessingBlockCreationWizardFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Helpers;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel
{
    public class XmxProcessingBlockCreationWizardFactory : IProcessingBlockCreationWizardFactory
    {
        private readonly IWizardService _wizardService;
        private readonly IChannelAndProcessingFactoryService _channelAndProcessingFactoryService;

        public int Priority { get; } = 5;

        public XmxProcessingBlockCreationWizardFactory(IWizardService wizardService, IChannelAndProcessingFactoryService channelAndProcessingFactoryService)
        {
            _wizardService = wizardService;
            _channelAndProcessingFactoryService = channelAndProcessingFactoryService;
        }

        public ProcessingAndMachineComponentLocationInfo StartWizard(ISlot targetSlot, DescribedMachineComponent targetComponent)
        {
            var slotToBeConfigured = (Slot<XmxChannel>)targetSlot;
            var slots = new Dictionary<ChannelType, Slot<XmxChannel>> { { slotToBeConfigured.Descriptor.NodeType.GetChannelType(), slotToBeConfigured } };
            if (slotToBeConfigured.OwningCollection != null && slotToBeConfigured.OwningCollection.Descriptor.TryGetGroupSlotIndexes(slotToBeConfigured.Index, out var groupIndexes))
            {
                foreach (var groupSlotIndex in groupIndexes)
                {
                    if (slotToBeConfigured.OwningCollection.Count > groupSlotIndex)
                    {
                        var groupSlot = slotToBeConfigured.OwningCollection.GetElementAt(groupSlotIndex);
                        slots.Add(groupSlot.Descriptor.NodeType.GetChannelType(), groupSlot);
                    }
                }
            }

            var newChannelInformation = new XmxNewChannelInformation(slots, _channelAndProcessingFactoryService)
            {
                MachineComponentToConnect = targetComponent
            };
            var result = _wizardService.ShowWizard(XmxChannelCreationAndConnectionWizardDescriptors.WizardDescriptor, newChannelInformation, new WizardSession<XmxNewChannelInformation>(newChannelInformation));
            if (result is null || !result.TryGetSlot(out var slot))
            {
                return null;
            }

            return new ProcessingAndMachineComponentLocationInfo
            {
                Slot = slot,
                SelectedProcessing = result.SelectedProcessing,
                ChannelProperties = result.ChannelProperties,
                SelectedMachineComponent = result.SelectedMachinePointLocation
            };
        }

        public bool IsApplicable(IDevice device)
        {
            return device is XmxDevice;
        }
    }
}
