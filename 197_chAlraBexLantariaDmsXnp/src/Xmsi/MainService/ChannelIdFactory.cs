/*
 * Holds the Xmsi bridge channel id constant 8 and one shared, empty channel id sequence.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService
{
    public static class ChannelIdFactory
    {
        public const Byte BRIDGE_CHANNEL_ID = 8;

        public static IEnumerable<Byte> NoChannelList { get; } = new List<Byte>();
    }
}
