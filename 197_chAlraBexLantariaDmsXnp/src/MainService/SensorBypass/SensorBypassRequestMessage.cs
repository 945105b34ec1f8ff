/*
 * Builds the sensor bypass request as one Word32 section of eight bytes: a 32-bit mask selecting
 * the channel, followed by a 32-bit mask holding its bypass state. For channel 2 with isActive
 * true the bytes are 04 00 00 00 04 00 00 00; with isActive false the second word is all zeros.
 */
using System.Collections;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.SensorBypass
{
    public class SensorBypassRequestMessage : DmsMessage
    {
        private const byte MAXIMAL_CHANNEL_ID = 2;

        public SensorBypassRequestMessage(byte channelId, bool isActive)
        {
            if (channelId > MAXIMAL_CHANNEL_ID)
            {
                throw new System.ArgumentException(
                    $"Invalid channel identifier '{channelId}' provided for sensor bypass command. Only bypass on TQA sensor is supported for now.",
                    nameof(channelId));
            }

            CommandResponseId = (ushort)CommandId.SensorBypass;
            StatusId = 0;

            var value = new byte[8];

            var firstHalf = new BitArray(32);
            firstHalf.Set(channelId, true);
            firstHalf.CopyTo(value, 0);

            var secondHalf = new BitArray(32);
            secondHalf.Set(channelId, isActive);
            secondHalf.CopyTo(value, 4);

            Sections.Add(new XnpSection(XnpWordSize.Word32, value));
        }
    }
}
