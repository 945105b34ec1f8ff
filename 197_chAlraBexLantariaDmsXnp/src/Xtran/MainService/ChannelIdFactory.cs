/*
 * Exposes one shared, empty channel id sequence; unlike the Xmsi counterpart, it has no bridge
 * constant.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService
{
    public static class ChannelIdFactory
    {
        public static IEnumerable<Byte> NoChannelList { get; } = new List<Byte>();
    }
}
