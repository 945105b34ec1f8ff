/*
 * Supplies the tachometer input channels a slot may reference, for Mpc4g2 devices with the
 * tachometer sensor family only. It starts from the device's own tacho input channels. When the
 * device sits in a VM600 rack, it adds tacho channels of the other devices in that rack for which
 * the bus agent finds a connection over the rack's system bus. At the end it drops only the
 * device's own channel that occupies the destination slot.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.InputChannelReferenceProvider
{
    public class Mpc4g2TachoInputChannelReferenceProvider : IDeviceInputChannelReferenceProvider
    {
        /// <inheritdoc />
        public int Priority { get; } = 20;

        /// <inheritdoc />
        public bool IsApplicable(IDevice device, SensorFamily sensorFamily)
        {
            return device is Mpc4g2Device && sensorFamily.Equals(SensorFamilies.Tachometers);
        }

        /// <inheritdoc />
        public IEnumerable<IInputChannel> GetCompatibleInputChannels(IDevice device, ISlot destinationSlot)
        {
            var inputChannels = device.GetInputChannels<Mpc4g2TachoInputChannel>().ToList();
            // This is null when no rack is found above the device in the hardware view; only the
            // device's own channels are then offered.
            var rack = device.FindClosestParentOfType<Vm600Rack>(ConfigurationView.Hardware);
            
            if (rack != null)
            {
                // Except leaves out the device itself, so its channels are not added twice.
                // TryGetConnection decides, for each foreign tacho channel, whether it is
                // reachable through the rack's system bus usage; its out value is discarded.
                var invalidInputChannels = rack.Devices.Except(new[] { device })
                                               .SelectMany(d => d.GetInputChannels<Mpc4g2TachoInputChannel>())
                                               .Where(t => Vm600BusAgent.TryGetConnection(t.Channel.InputChannel.Device.Rack.SystemBusUsage, t.Channel.InputChannel, out _));
                inputChannels.AddRange(invalidInputChannels);
            }

            // A channel is removed only when it is in the destination slot and also belongs to
            // this device. For example, a foreign channel whose slot compares equal to the
            // destination stays, because its device differs.
            return inputChannels.Where(ic => !Equals(destinationSlot, ic.Channel.Slot) || !ic.Channel.Device.Equals(device));
        }
    }
}
