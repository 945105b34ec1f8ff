/*
 * Builds the GetDirectDataAvailability request from a Word16 channel bitmask followed by a Word8
 * section holding the data class id. Unlike the plain availability request, it carries no time
 * range.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using System.Collections;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class GetDirectDataAvailabilityRequestMessage : XnpMessage
    {
        private const byte MINIMUM_CHANNEL_ID = 0;
        private const byte MAXIMAL_CHANNEL_ID = 5;

        public GetDirectDataAvailabilityRequestMessage(DataClassId dataClassId, IEnumerable<byte> channelIds)
        {
            CommandResponseId = (ushort)EnumVm600MpcCommunicationId.GetDirectDataAvailability;
            StatusId = (ushort)XnpMessageStatus.Empty;

            BitArray wantedChannels = new BitArray(16);
            foreach (byte channelId in channelIds)
            {
                // Only channels 0 through 5 pass, and any other id aborts construction with
                // ArgumentException.
                if (channelId >= MINIMUM_CHANNEL_ID && channelId <= MAXIMAL_CHANNEL_ID)
                {
                    wantedChannels[channelId] = true;
                }
                else
                {
                    throw new ArgumentException($"Valid values are from {MINIMUM_CHANNEL_ID} to {MAXIMAL_CHANNEL_ID}", nameof(channelIds));
                }
            }

            byte[] wantedChannelsByte = new byte[2];
            // Bits are packed lowest first, so channels 1 and 5 give 0x22 in the first byte. The
            // second byte stays zero because no accepted channel reaches bit 8.
            wantedChannels.CopyTo(wantedChannelsByte, 0);
            Sections.Add(new XnpSection(XnpWordSize.Word16, wantedChannelsByte));

            byte[] dataClassIdByteArray = new byte[] { (byte)dataClassId };
            Sections.Add(new XnpSection(XnpWordSize.Word8, dataClassIdByteArray));
        }
    }
}
