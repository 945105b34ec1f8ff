using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;

/// <summary>
/// Used to provide input channels that a device available to be referenced
/// </summary>
public interface IDeviceInputChannelReferenceProvider
{
    /// <summary>
    /// An int value that indicates the order of the object. An higher value will be preferred over a lower value.
    /// </summary>
    int Priority { get; }

    /// <summary>
    /// Indicates if the current provider is compatible with the given device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="sensorFamily">The sensor family.</param>
    /// <returns>True if the device is compatible with the current provider.</returns>
    bool IsApplicable(IDevice device, SensorFamily sensorFamily);

    /// <summary>
    /// Gets the compatible input channels for the given device and destination slot.
    /// </summary>
    /// <param name="device">The device from which input channels are referenced.</param>
    /// <param name="destinationSlot">The destination slot in which the input channels will be referenced.</param>
    IEnumerable<IInputChannel> GetCompatibleInputChannels(IDevice device, ISlot destinationSlot);
}
