/*
 * Picks, for a device and sensor family, the registered provider with the highest priority among
 * those that report themselves applicable, and asks it for the input channels compatible with a
 * destination slot. Providers are held in a plain list filled only through RegisterProvider, so
 * they must be registered before lookups can find them.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.InputChannelReference;

public class InputChannelReferenceService : IInputChannelReferenceService
{  
    private readonly List<IDeviceInputChannelReferenceProvider> _providers = new List<IDeviceInputChannelReferenceProvider>();

    public void RegisterProvider(IDeviceInputChannelReferenceProvider provider)
    {
        _providers.Add(provider);
    }
    
    public IEnumerable<IInputChannel> GetCompatibleInputChannels(IDevice? device, ISlot destinationSlot,
        SensorFamily sensorFamily)
    {
        // A null device or slot gives an empty sequence without consulting any provider.
        if (device is null || destinationSlot is null)
        {
            return Enumerable.Empty<IInputChannel>();
        }
        
        // No applicable provider also gives an empty sequence, so callers cannot tell it apart
        // from a provider that found no channels.
        if (!TryGetProvider(device, sensorFamily, out var provider))
        {
            return Enumerable.Empty<IInputChannel>();
        }

        return provider!.GetCompatibleInputChannels(device, destinationSlot);
    }

    private bool TryGetProvider(IDevice device, SensorFamily sensorFamily, out IDeviceInputChannelReferenceProvider? provider)
    {
        // The sort is stable, so among equal priorities the earliest registered provider wins;
        // with applicable priorities 1 and 5, the one with 5 is chosen.
        provider = _providers.Where(p => p.IsApplicable(device, sensorFamily))
            .OrderByDescending(p => p.Priority).FirstOrDefault();

        return provider is not null;
    }
}
