using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelSignalInput;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.Channel
{
    public abstract class NewChannelInformation<TChannel> : IChannelViewModel where TChannel : class, IConfigurationNode, ISlotElement
    {
        protected NewChannelInformation(Dictionary<ChannelType, Slot<TChannel>> targetSlots, IChannelAndProcessingFactoryService channelAndProcessingFactoryService)
        {
            TargetSlots = targetSlots;
            ChannelAndProcessingFactoryService = channelAndProcessingFactoryService;
        }

        public Dictionary<ChannelType, Slot<TChannel>> TargetSlots { get; }

        public IChannelAndProcessingFactoryService ChannelAndProcessingFactoryService { get; }

        public ChannelProperties ChannelProperties { get; set; }

        public ProcessingBlockDescriptor SelectedProcessing => ChannelProperties?.SelectedProcessing;

        public IDevice Device => TargetSlots.Values.First().FindClosestParentOfType<IDevice>(ConfigurationView.Hardware);

        public bool TryGetSlot(out Slot<TChannel> slot)
        {
            slot = null;
            return ChannelProperties != null && TargetSlots.TryGetValue(ChannelProperties.ChannelType, out slot);
        }

        bool IChannelViewModel.TryGetSlot(out ISlot slot)
        {
            var result = TryGetSlot(out var channelSlot);
            slot = channelSlot;
            return result;
        }

        public IEnumerable<ChannelType> GetAvailableChannelTypes()
        {
            return TargetSlots.Where(s => ChannelAndProcessingFactoryService.GetFactories().Any(f => f.IsCompatible(s.Value) && f.Descriptor.Family.ChannelType == s.Key))
                              .Select(s => s.Key);
        }

        public SortedList<ISortedElementDescriptor, IEnumerable<ProcessingBlockDescriptor>> GetAvailableProcessing()
        {
            var sortedForViewModel = new SortedList<ISortedElementDescriptor, IEnumerable<ProcessingBlockDescriptor>>();
            if (TryGetSlot(out var slot))
            {
                var processingsList = ChannelAndProcessingFactoryService.GetFactories()
                                                                        .Where(f => f.IsCompatible(slot) && f.Descriptor.Family.ChannelType == ChannelProperties.ChannelType)
                                                                        .Select(f => f.Descriptor)
                                                                        .GroupBy(d => d.Family);
                foreach (var processings in processingsList)
                {
                    sortedForViewModel.Add(processings.Key, processings.ToList());
                }
            }

            return sortedForViewModel;
        }
    }
}
