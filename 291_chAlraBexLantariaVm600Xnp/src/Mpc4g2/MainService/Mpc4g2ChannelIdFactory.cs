using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class Mpc4g2ChannelIdFactory
    {
        /// <summary>
        /// One shared empty list, returned wherever a channel list is needed but no channels exist.
        /// </summary>
        public static IEnumerable<byte> NoChannelList { get; } = new List<byte>();
    }
}
