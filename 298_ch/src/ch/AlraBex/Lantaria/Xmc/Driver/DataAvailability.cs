/*
 * Holds a sequence of timestamps together with a one-byte channel id, both set once in the
 * constructor and exposed read-only.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public class DataAvailability
    {
        public IEnumerable<DateTime> Timestamps { get; }
        public byte ChannelId { get; }


        public DataAvailability(IEnumerable<DateTime> timestamps, byte channelId)
        {
            Timestamps = timestamps;
            ChannelId = channelId;
        }
    }
}
