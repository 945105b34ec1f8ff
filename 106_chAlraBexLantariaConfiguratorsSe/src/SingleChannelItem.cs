/*
 * Pairs a slot with the single-channel properties placed in it, as a bindable item whose Slot and
 * Properties changes the dual and quad configurations watch. The constructor sets only Properties,
 * so Slot starts as null.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core
{
    public class SingleChannelItem : Bindable
    {

        /// <summary>
        /// Reads through Slot, so it throws a NullReferenceException until a slot is assigned.
        /// </summary>
        public string Name => Slot.Name;

        public ISlot Slot { get => GetValue<ISlot>(); set => SetValue(value); }

        [SingleChannelValidation(ErrorMessageResourceType = typeof(Localization.Packages.Vm600.Base), ErrorMessageResourceName = "ChannelHasMissingInformation")]
        [ValidateOnPropertyChanged]
        public SingleChannelProperties Properties { get => GetValue<SingleChannelProperties>(); set => SetValue(value); }

        public SingleChannelItem(SingleChannelProperties properties)
        {
            Properties = properties;
        }
    }
}
