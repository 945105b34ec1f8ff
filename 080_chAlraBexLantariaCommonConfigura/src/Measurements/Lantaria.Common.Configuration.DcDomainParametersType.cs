namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

    /// <summary>
    /// Describes how the OK state for the DC voltage of a terminal is calculated.
    /// </summary>
    public enum DcDomainParametersType
    {
        /// <summary>
        /// Unknown type, should not happen.
        /// </summary>
        Unknown,

        /// <summary>
        /// OK state is defined by the connected power supply.
        /// </summary>
        Standard,

        /// <summary>
        /// A predefined mid-range voltage of 24V +/- 48V is used.
        /// </summary>
        WithMidRange
    }
