/*
 * Builds the data-availability request from three sections in order. A Word32 section carries the
 * start and end times, a Word16 section carries the channel bitmask and a Word8 section carries
 * the class id.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetDataAvailability
{
    internal class GetDataAvailabilityRequestMessage : DmsMessage
    {
        private const byte MAXIMAL_CHANNEL_ID = 15;

        public GetDataAvailabilityRequestMessage(ch.AlraBex.Lantaria.Xnp.V2.DataClassId classId, IEnumerable<byte> channelIds, XnpDateTime from, XnpDateTime to)
        {
            CommandResponseId = (ushort)CommandId.GetDataAvailability;
            StatusId = XnpGlobalStatus.REQUEST;
            // Sixteen bytes: the seconds and nanoseconds of from go at offsets 0 and 4, and those
            // of to go at 8 and 12.
            byte[] array = new byte[16];
            BitConverter.GetBytes(from.SecondsSince1970).CopyTo(array, 0);
            BitConverter.GetBytes(from.NanoSeconds).CopyTo(array, 4);
            BitConverter.GetBytes(to.SecondsSince1970).CopyTo(array, 8);
            BitConverter.GetBytes(to.NanoSeconds).CopyTo(array, 12);
            base.Sections.Add(new XnpSection(XnpWordSize.Word32, array));
            // Sixteen bits, one per channel from 0 to 15. A duplicate id sets the same bit again,
            // and an empty sequence leaves the mask at zero.
            BitArray bitArray = new BitArray(16);
            foreach (byte channelId in channelIds)
            {
                // Any id above 15 aborts construction with ArgumentException, even when earlier
                // ids were already marked.
                if (channelId > 15)
                {
                    throw new ArgumentException(global::StringTable.Get(29481) + 15 + global::StringTable.Get(29435), global::StringTable.Get(29429));
                }
                bitArray[channelId] = true;
            }
            byte[] array2 = new byte[2];
            // BitArray.CopyTo places bit i in byte i / 8 at bit i % 8, lowest bit first. Channels
            // 0 and 9 therefore give the bytes 0x01 and 0x02.
            bitArray.CopyTo(array2, 0);
            base.Sections.Add(new XnpSection(XnpWordSize.Word16, array2));
            byte[] data = [(byte)classId];
            base.Sections.Add(new XnpSection(XnpWordSize.Word8, data));
        }
    }
}
