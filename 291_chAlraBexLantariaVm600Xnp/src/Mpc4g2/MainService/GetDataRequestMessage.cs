/*
 * Builds the GetData request for one data class and channel. It holds a Word32 section with a
 * timestamp count followed by each timestamp, and a Word8 section with the class, the channel and
 * the match mode.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class GetDataRequestMessage : XnpMessage
    {
        const byte TIMESTAMP_EXACT_MATCH = 0;

        public GetDataRequestMessage(IEnumerable<XnpDateTime> timestamps, DataClassId classId, byte channelId)
        {
            // A null timestamp list is rejected before any section is added, while an empty list
            // produces a section that holds only a count of zero.
            if (timestamps == null)
            {
                throw new ArgumentNullException(nameof(timestamps));
            }

            CommandResponseId = (ushort)EnumVm600MpcCommunicationId.GetData;
            StatusId = (ushort)XnpMessageStatus.Empty;

            // The loop below writes eight bytes per timestamp after the leading count. For two
            // timestamps the count 2 comes first, then the seconds and nanoseconds of the first
            // timestamp, then those of the second.
            byte[] timestampsData = new byte[XnpWord.Xnp600WDataTypeByteCount + (XnpDateTime.Xnp600XDataTypeByteCount * timestamps.Count())];
            int timestampIndex = 0;
            BitConverter.GetBytes((uint)timestamps.Count()).CopyTo(timestampsData, timestampIndex);
            timestampIndex += XnpWord.Xnp600WDataTypeByteCount;
            foreach (XnpDateTime timestamp in timestamps)
            {
                BitConverter.GetBytes(timestamp.SecondsSince1970).CopyTo(timestampsData, timestampIndex);
                timestampIndex += 4;
                BitConverter.GetBytes(timestamp.NanoSeconds).CopyTo(timestampsData, timestampIndex);
                timestampIndex += 4;
            }
            Sections.Add(new XnpSection(XnpWordSize.Word32, timestampsData));

            // The third byte, 0, asks for timestamps that match exactly.
            byte[] requestData = new byte[] { (byte)classId, channelId, TIMESTAMP_EXACT_MATCH };
            Sections.Add(new XnpSection(XnpWordSize.Word8, requestData));
        }
    }
}
