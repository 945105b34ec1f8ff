using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;

/// <summary>
/// Service used to manage input channel reference (for a device)
/// </summary>
public interface IInputChannelReferenceService
{
    /// <summary>
    /// Adds a provider. Providers are chosen by IsApplicable and then by Priority, with higher
    /// values preferred.
    /// </summary>
    void RegisterProvider(IDeviceInputChannelReferenceProvider provider);

    /// <summary>
    /// Indicates the input channels that the device can reference. The input channels must be compatible with the given slot (a length measurement can only reference "sensor open channel").
    /// </summary>
    /// <param name="device">The device that we are looking for the reference input channels.</param>
    /// <param name="destinationSlot">The destination slot in which the input channels will be input channels.</param>
    /// <param name="sensorFamily">The sensor family the referenced channel must have.</param>
    /// <returns>The list of compatible reference input channels of the device.</returns>
    IEnumerable<IInputChannel> GetCompatibleInputChannels(IDevice device, ISlot destinationSlot, SensorFamily sensorFamily);
}
