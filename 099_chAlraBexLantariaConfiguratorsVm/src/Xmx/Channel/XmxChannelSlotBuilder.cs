/*
 * Configures an existing XMX channel slot through a wizard rather than adding a new one. Build
 * gathers the slot and any sibling slots of its group, keyed by channel type, and hands them to
 * the creation-and-connection wizard. If the wizard returns a chosen slot, the factory service
 * picks a factory for the selected processing and builds and assigns the channel inside one
 * undo/redo transaction. CanAddAndBuild returns false and AddAndBuild throws, so only CanBuild and
 * Build are usable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Helpers;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Channel
{
    public class XmxChannelSlotBuilder : ISlotItemBuilder
    {
        private readonly IWizardService _wizardService;
        private readonly IChannelAndProcessingFactoryService _channelAndProcessingFactoryService;
        public int Priority { get; } = 5;

        public XmxChannelSlotBuilder(IWizardService wizardService, IChannelAndProcessingFactoryService channelAndProcessingFactoryService)
        {
            _wizardService = wizardService;
            _channelAndProcessingFactoryService = channelAndProcessingFactoryService;
        }

        public bool CanBuild(ISlot slot)
        {
            // Only slots whose runtime type is exactly the XMX channel slot pass; the cast in
            // Build relies on this check having been made.
            return slot is Slot<XmxChannel>;
        }

        public bool CanAddAndBuild(ISlot slot)
        {
            return false;
        }

        public void Build(ISlot slot)
        {
            var slotToBeConfigured = (Slot<XmxChannel>)slot;
            // The map starts with the slot being configured, keyed by its channel type.
            // Dictionary.Add throws ArgumentException if a group slot later maps to a channel type
            // already present.
            var slots = new Dictionary<ChannelType, Slot<XmxChannel>>(){{slotToBeConfigured.Descriptor.NodeType.GetChannelType(), slotToBeConfigured}};
            // Group siblings are looked up only when the slot belongs to a collection; a
            // free-standing slot goes to the wizard on its own.
            if (slot.OwningCollection != null && slotToBeConfigured.OwningCollection.Descriptor.TryGetGroupSlotIndexes(slot.Index, out var groupIndexes))
            {
                foreach (var groupSlotIndex in groupIndexes)
                {
                    // Group indexes at or past the collection's current count are skipped. For
                    // example, with 3 elements, index 3 is ignored rather than read out of range.
                    if (slot.OwningCollection.Count > groupSlotIndex)
                    {
                        var groupSlot = slotToBeConfigured.OwningCollection.GetElementAt(groupSlotIndex);
                        slots.Add(groupSlot.Descriptor.NodeType.GetChannelType(), groupSlot);
                    }
                }
            }

            var newChannelInformation = new XmxNewChannelInformation(slots, _channelAndProcessingFactoryService);
            var result = _wizardService.ShowWizard(XmxChannelCreationAndConnectionWizardDescriptors.WizardDescriptor, newChannelInformation, new WizardSession<XmxNewChannelInformation>(newChannelInformation));
            // A null wizard result, or one without a slot, leaves the configuration unchanged and
            // opens no transaction.
            if (result is not null && result.TryGetSlot(out var groupSlotToBeConfigured))
            {
                // The using declaration disposes the transaction at the end of the block; Commit
                // is reached only if building the channel does not throw.
                using var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, groupSlotToBeConfigured.Name));
                // The factory is chosen from the processing picked in the wizard together with the
                // returned slot, not the slot that Build was called with.
                _channelAndProcessingFactoryService.GetFactory(newChannelInformation.SelectedProcessing, groupSlotToBeConfigured).BuildAndAssignChannel(groupSlotToBeConfigured, result.ChannelProperties);
                transaction.Commit();
            }
        }

        public void AddAndBuild(ISlot slot)
        {
            throw new NotSupportedException();
        }
    }
}
