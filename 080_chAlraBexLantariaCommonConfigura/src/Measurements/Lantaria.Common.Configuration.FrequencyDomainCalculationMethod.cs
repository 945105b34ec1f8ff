namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

    /// <summary>
    /// Numbers are fixed explicitly, so changing them changes the meaning of values already stored.
    /// </summary>
    public enum FrequencyDomainCalculationMethod
    {
        /// <summary>
        /// Single Frequency
        /// </summary>
        SingleFrequency = 0,

        /// <summary>
        /// Band
        /// </summary>
        Band = 1,

        /// <summary>
        /// Highest Peak
        /// </summary>
        HighestPeak = 2,

        /// <summary>
        /// Harmonics
        /// </summary>
        Harmonics = 3
    }
