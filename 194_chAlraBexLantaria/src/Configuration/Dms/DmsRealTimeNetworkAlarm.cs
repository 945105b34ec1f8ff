namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// Defines the DmsAlarm realTimeNetwork.
    /// </summary>
    public static class DmsRealTimeNetworkAlarm
    {
        /// <summary>
        /// The minimum inclusive real-time network slot ID
        /// </summary>
        public const int MIN_INCLUSIVE_REAL_TIME_NETWORK_SLOT_ID = 0;

        /// <summary>
        /// The maximum inclusive real-time network slot ID
        /// </summary>
        public const int MAX_INCLUSIVE_REAL_TIME_NETWORK_SLOT_ID = 23;
    }
}
