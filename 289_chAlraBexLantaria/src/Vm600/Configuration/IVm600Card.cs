/*
 * Defines a VM600 card as a slot element that itself holds slots and can receive copied objects.
 * It gives read-only access to its rack and exposes CardElementChanged, whose handler type pairs
 * the card interface with a Vm600CardElementChanged argument.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Vm600.Configuration.EventArgs;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
    public interface IVm600Card : ISlotElement, IConfigurationNodeWithSlots, ICopyableTarget<ICopyableObject>
    {
        Vm600Rack Rack { get; }

        event EventHandler<IVm600Card, Vm600CardElementChanged> CardElementChanged;
    }
}
