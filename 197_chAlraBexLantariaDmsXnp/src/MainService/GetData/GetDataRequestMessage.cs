/*
 * Builds the request for the data command from two sections. A Word32 section holds a timestamp
 * count followed by the timestamps, and a Word8 section holds the class id, the channel id and a
 * trailing zero.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData
{
    internal class GetDataRequestMessage : DmsMessage
    {
        private const byte TIMESTAMP_EXACT_MATCH = 0;

        public GetDataRequestMessage(IEnumerable<XnpDateTime> timestamps, ch.AlraBex.Lantaria.Xnp.V2.DataClassId classId, byte channelId)
        {
            if (timestamps == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(23611));
            }
            CommandResponseId = (ushort)CommandId.GetData;
            StatusId = Lantaria.Xnp.V2.XnpGlobalStatus.REQUEST;
            // Four bytes for the count plus eight per timestamp, seconds then nanoseconds; two
            // timestamps give 4 + 16 = 20 bytes. The sequence is enumerated here, again for the
            // count and again in the loop, so it must yield the same items each time.
            byte[] array = new byte[4 + 8 * timestamps.Count()];
            int num = 0;
            BitConverter.GetBytes((uint)timestamps.Count()).CopyTo(array, num);
            num += 4;
            foreach (XnpDateTime timestamp in timestamps)
            {
                // The offset advances by four per field, so each GetBytes result must be four
                // bytes long or the next copy runs past the array.
                BitConverter.GetBytes(timestamp.SecondsSince1970).CopyTo(array, num);
                num += 4;
                BitConverter.GetBytes(timestamp.NanoSeconds).CopyTo(array, num);
                num += 4;
            }
            base.Sections.Add(new XnpSection(XnpWordSize.Word32, array));
            byte[] data = new byte[3]
            {
                (byte)classId,
                channelId,
                0
            };
            base.Sections.Add(new XnpSection(XnpWordSize.Word8, data));
        }
    }
}
