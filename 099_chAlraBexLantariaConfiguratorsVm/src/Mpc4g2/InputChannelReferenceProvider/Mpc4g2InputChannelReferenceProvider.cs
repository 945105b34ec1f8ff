/*
 * Supplies the input channels that a destination slot on an Mpc4g2 device may reference, whatever
 * the sensor family. It chooses the channel kind from the slot's node type: auxiliary slots get
 * the device's auxiliary input channels and dynamic slots get its dynamic ones. It then removes
 * the channel that occupies the destination slot itself, so a slot is never offered its own input.
 * A slot of any other node type gets no candidates.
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
    public class Mpc4g2InputChannelReferenceProvider : IDeviceInputChannelReferenceProvider
    {
        /// <inheritdoc />
        public int Priority { get; } = 5;

        /// <inheritdoc />
        public bool IsApplicable(IDevice device, SensorFamily sensorFamily)
        {
            return device is Mpc4g2Device;
        }

        /// <inheritdoc />
        public IEnumerable<IInputChannel> GetCompatibleInputChannels(IDevice device, ISlot destinationSlot)
        {
            IEnumerable<IMpc4g2InputChannel> inputChannels;
            // Is is used on the node type rather than Equals, so a match depends on that method's
            // rule and not on exact identity.
            if (destinationSlot.Descriptor.NodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryChannel))
            {
                inputChannels = device.GetInputChannels<IMpc4g2AuxiliaryInputChannel>();
            }
            else if (destinationSlot.Descriptor.NodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicChannel))
            {
                inputChannels = device.GetInputChannels<IMpc4g2DynamicInputChannel>();
            }
            else
            {
                // An empty sequence is returned, not null, so callers can always enumerate the
                // result.
                return Enumerable.Empty<IMpc4g2InputChannel>();
            }
            
            // The filter is deferred and runs when the caller enumerates the result. Equals with a
            // null slot on a channel is false, so such channels stay in the list.
            return inputChannels.Where(ic => !Equals(destinationSlot, ic.Channel.Slot));
        }
    }
}
