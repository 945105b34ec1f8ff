/*
 * Holds one channel's identifier together with the timestamps at which data is available for it.
 */
using System;
using System.Collections.Generic;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common
{
    public partial class DataAvailability
    {
        public byte ChannelId { get; }
        public IEnumerable<DateTime> Timestamps { get; }

        public DataAvailability(IEnumerable<DateTime> timestamps, byte channelId)
        {
            Timestamps = timestamps;
            ChannelId = channelId;
        }
    }
}
