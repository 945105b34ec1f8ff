/*
 * Finds channels whose input is a reference to another channel's input. When that input changes,
 * the referencing channels are either retargeted or removed. GetReferencingChannels collects them
 * from the enclosing hardware device, and UpdateReferencingChannels uses
 * IsInputChannelReferencable to choose between the two outcomes. RemoveChannel clears references
 * to a channel before taking it out of its slot's collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Common.Helpers
{
    public static class ReferencedChannelHelper
    {
        #region Public Methods

        public static IEnumerable<T> GetReferencingChannels<T>(ISingleChannel channel)
            where T : class, IChannel
        {
            var hardwareDevice = channel.FindClosestParentOfType<HardwareDevice>(ConfigurationView.Hardware);

            // Searches every channel-bearing device under the nearest hardware device. Equals
            // tolerates null inputs, and when no device is found the result is empty.
            var channels = hardwareDevice?.Devices?.OfType<IDeviceWithChannel>()
                        .SelectMany(d => d.GetChannels<ISingleChannel>())
                        .Where(c => c.InputChannel is IInputChannelReference r && Equals(r.InputChannel, channel.InputChannel))
                        ?? Enumerable.Empty<ISingleChannel>();

            // The result is materialized, so callers can remove channels while iterating over it.
            return channels.OfType<T>().ToArray();
        }

        public static void UpdateReferencingChannels<T>(IInputChannel inputChannel, IEnumerable<T> referencingChannels, SensorFamily oldSensorFamily, SignalCoupling oldCoupling, SignalCoupling processingBlockCoupling) where T : class, IChannel, IConfigurationNode, ISlotElement
        {
            foreach (var channel in referencingChannels)
            {
                // The test does not depend on the channel, so either all given channels are
                // retargeted or all are removed. Each channel must be a single channel whose input
                // is a reference.
                if (IsInputChannelReferencable(inputChannel, oldSensorFamily, oldCoupling, processingBlockCoupling))
                {
                    ((IInputChannelReference)((ISingleChannel)channel).InputChannel).InputChannel = inputChannel;
                }
                else
                {
                    RemoveChannel(channel);
                }
            }
        }

        public static bool IsInputChannelReferencable(IInputChannel inputChannel, SensorFamily sensorFamily, SignalCoupling coupling, SignalCoupling processingBlockCoupling)
        {
            if (!(inputChannel is IInputChannelReference))
            {
                // A null family accepts any sensor. The coupling must contain every bit of the
                // processing block's coupling, e.g. block 0b01 with coupling 0b11 passes, but with
                // 0b10 it fails.
                if (sensorFamily == null || sensorFamily.Equals(inputChannel.SensorChain.SensorFamily))
                    return (processingBlockCoupling & coupling) == processingBlockCoupling;
            }

            return false;
        }

        #endregion Public Methods



        #region Private Methods

        /// <summary>
        /// Reads the owning collection through the channel's slot and asks the configuration root
        /// to drop references to the channel, then removes the channel from that collection.
        /// </summary>
        private static void RemoveChannel<T>(T channel) where T : class, IChannel, IConfigurationNode, ISlotElement
        {
            var collection = ((Slot<T>)channel.Slot).OwningCollection;

            var refs = new List<IConfigurationNode>();

            channel.Root.RemoveReference(channel, refs);

            collection.Remove(channel);
        }

        #endregion Private Methods
    }
}
