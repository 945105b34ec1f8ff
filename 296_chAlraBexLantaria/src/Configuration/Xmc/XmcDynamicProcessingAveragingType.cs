namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Types of averaging available for a Dynamic Processing block (in round channel mode).
    /// </summary>
    public enum XmcDynamicProcessingAveragingType : byte
    {
        /// <summary>
        /// None is 0, so a zero byte means no averaging.
        /// </summary>
        None,
        Mean,
        Rms,
        PeakHold,
        Complex,
        TimeDomain = 5,
        Exponential = 6
    }
}
