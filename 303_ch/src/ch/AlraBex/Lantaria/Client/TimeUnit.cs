namespace ch.AlraBex.Lantaria.Client
{
    /// <summary>
    /// enum use to define TimeUnit for reporting purpose in Client
    /// </summary>
    public enum TimeUnit
    {
        /// <summary>
        /// Milisecond
        /// </summary>
        Milisecond = 0,
        /// <summary>
        /// TenthOfSecond
        /// </summary>
        TenthOfSecond = 1,
        /// <summary>
        /// Second
        /// </summary>
        Second = 2,
        /// <summary>
        /// Minute
        /// </summary>
        Minute =3,
        /// <summary>
        /// Hour
        /// </summary> 
        Hour = 4,
        /// <summary>
        /// Day
        /// </summary>
        Day = 5,
        /// <summary>
        /// Month
        /// </summary>
        Month = 6,
        /// <summary>
        /// Year
        /// </summary> 
        Year = 7,
        /// <summary>
        /// NoData
        /// </summary> 
        NoData =8
    }
}
