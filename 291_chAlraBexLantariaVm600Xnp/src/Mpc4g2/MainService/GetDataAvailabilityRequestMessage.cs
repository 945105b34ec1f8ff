/*
 * Builds the GetDataAvailability request from three sections added in a fixed order: a Word32
 * section with the from and to timestamps, a Word16 channel bitmask, and a Word8 section with the
 * data class id.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using System.Collections;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class GetDataAvailabilityRequestMessage : XnpMessage
    {
        private const byte MAXIMAL_CHANNEL_ID = 8;

        public GetDataAvailabilityRequestMessage(DataClassId classId, IEnumerable<byte> channelIds, XnpDateTime from, XnpDateTime to)
        {
            CommandResponseId = (ushort)EnumVm600MpcCommunicationId.GetDataAvailability;
            StatusId = (ushort)XnpMessageStatus.Empty;

            // Each timestamp goes in as seconds then nanoseconds, four bytes each, so from fills
            // offsets 0 to 7 and to fills offsets 8 to 15.
            byte[] fromToData = new byte[2 * XnpDateTime.Xnp600XDataTypeByteCount];
            BitConverter.GetBytes(from.SecondsSince1970).CopyTo(fromToData, 0);
            BitConverter.GetBytes(from.NanoSeconds).CopyTo(fromToData, 4);
            BitConverter.GetBytes(to.SecondsSince1970).CopyTo(fromToData, 8);
            BitConverter.GetBytes(to.NanoSeconds).CopyTo(fromToData, 12);
            Sections.Add(new XnpSection(XnpWordSize.Word32, fromToData));

            BitArray wantedChannels = new BitArray(16);
            foreach (byte channelId in channelIds)
            {
                // Channels 0 through 8 are accepted, and any higher id aborts construction with
                // ArgumentException; a repeated id just sets the same bit again.
                if (channelId <= MAXIMAL_CHANNEL_ID)
                {
                    wantedChannels[channelId] = true;
                }
                else
                {
                    throw new ArgumentException($"Valid values are from 0 to {MAXIMAL_CHANNEL_ID }", nameof(channelIds));
                }
            }

            byte[] wantedChannelsByte = new byte[2];
            // BitArray puts bit 0 in the lowest bit of the first byte, so channels 0 and 3 give
            // 0x09, 0x00, and channel 8 sets the lowest bit of the second byte; an empty channel
            // list sends two zero bytes.
            wantedChannels.CopyTo(wantedChannelsByte, 0);
            Sections.Add(new XnpSection(XnpWordSize.Word16, wantedChannelsByte));

            byte[] dataClassId = new byte[] { (byte)classId };
            Sections.Add(new XnpSection(XnpWordSize.Word8, dataClassId));
        }
    }
}
