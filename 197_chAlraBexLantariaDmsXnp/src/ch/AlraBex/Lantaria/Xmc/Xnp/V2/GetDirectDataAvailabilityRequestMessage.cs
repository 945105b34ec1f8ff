/*
 * Builds a 0x4006 request whose only section is a 16-bit mask of the requested channels.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Dms.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    public class GetDirectDataAvailabilityRequestMessage : DmsMessage
    {
        private const Byte MAXIMAL_CHANNEL_ID = 3;

        public GetDirectDataAvailabilityRequestMessage(IEnumerable<Byte> channelIds)
        {
            CommandResponseId = 0x4006;
            StatusId = 0x0000;

            var channelSelection = new BitArray(16);
            // An empty sequence leaves the mask all zero; duplicate ids just set the same bit
            // again.
            foreach (Byte channelId in channelIds)
            {
                // Ids above 3 throw ArgumentException, even when earlier ids in the sequence were
                // accepted.
                if (channelId > MAXIMAL_CHANNEL_ID)
                {
                    throw new ArgumentException($"Channel ID must be between 0 and {MAXIMAL_CHANNEL_ID}", nameof(channelIds));
                }

                channelSelection.Set(channelId, true);
            }

            var selectedChannels = new Byte[2]; 
            // CopyTo packs bit 0 into the lowest bit of byte 0; for example, ids {0, 2} give bytes
            // 0x05, 0x00.
            channelSelection.CopyTo(selectedChannels, 0);

            Sections.Add(new XnpSection(XnpWordSize.Word16, selectedChannels));
        }
    }
}
