namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    using System.Collections.Generic;

    /// <summary>
    /// Class representing the factory for the channel id.
    /// </summary>
    public static class Xmc16ChannelIdFactory
    {
        /// <summary>
        /// Gets the channel id for all channels.
        /// </summary>
        /// <value>The channel id for all channels.</value>
        public static IEnumerable<byte> AllChannels => m_allChannels;

        /// <summary>
        /// The channel id for all channels.
        /// </summary>
        private static readonly IEnumerable<byte> m_allChannels = new List<byte>
                                                                  {
                                                                      0,
                                                                      1,
                                                                      2,
                                                                      3,
                                                                      4,
                                                                      5,
                                                                      6,
                                                                      7,
                                                                      8,
                                                                      9,
                                                                      10,
                                                                      11,
                                                                      12,
                                                                      13,
                                                                      14,
                                                                      15
                                                                  };

        /// <summary>
        /// Gets the no channel id.
        /// </summary>
        public static IEnumerable<byte> NoChannel => m_noChannel;

        /// <summary>
        /// The no channel id.
        /// </summary>
        private static readonly IEnumerable<byte> m_noChannel = new List<byte> { 0 };
    }
}
