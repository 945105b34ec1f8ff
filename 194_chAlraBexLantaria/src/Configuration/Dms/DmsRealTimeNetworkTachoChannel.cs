namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// Defines the DmsTachoChannel realTimeNetwork.
    /// </summary>
    public static class DmsRealTimeNetworkTachoChannel
    {
        /// <summary>
        /// The minimum inclusive real-time network channel ID
        /// </summary>
        public const int MIN_INCLUSIVE_REAL_TIME_NETWORK_CHANNEL_ID = 0;

        /// <summary>
        /// The maximum inclusive real-time network channel ID
        /// </summary>
        public const int MAX_INCLUSIVE_REAL_TIME_NETWORK_CHANNEL_ID = 4;
    }
}
