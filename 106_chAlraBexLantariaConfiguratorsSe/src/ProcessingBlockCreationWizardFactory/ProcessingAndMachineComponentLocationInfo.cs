using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ProcessingBlockCreationWizardFactory
{
    /// <summary>
    /// Plain data holder with no change notification. ChannelProperties may be a single, dual or
    /// quad channel, which ChannelType tells apart.
    /// </summary>
    public class ProcessingAndMachineComponentLocationInfo
    {
        public ISlot Slot { get; set; }

        public ProcessingBlockDescriptor SelectedProcessing { get; set; }

        public ChannelProperties ChannelProperties { get; set; }

        public MachineComponentPointLocationDescriptor SelectedMachineComponent { get; set; }
    }
}
