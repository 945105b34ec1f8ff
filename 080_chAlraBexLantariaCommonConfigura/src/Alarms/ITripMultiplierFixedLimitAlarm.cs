namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Interface ITripMultiplierFixedLimitAlarm
    /// </summary>
    public interface ITripMultiplierFixedLimitAlarm : IConfigurationNode
    {
        /// <summary>
        /// Gets or sets a value indicating whether [trip multiplier disabled].
        /// </summary>
        /// <value><c>true</c> if [trip multiplier disabled]; otherwise, <c>false</c>.</value>
        bool TripMultiplierDisabled { get; set; }

        /// <summary>
        /// Gets or sets the trip multiplier.
        /// </summary>
        /// <value>The trip multiplier.</value>
        decimal TripMultiplier { get; set; }

        /// <summary>
        /// Gets the trip multiplier minimum value.
        /// </summary>
        /// <value>The trip multiplier minimum value.</value>
        decimal TripMultiplierMinValue { get; }

        /// <summary>
        /// Gets the trip multiplier maximum value.
        /// </summary>
        /// <value>The trip multiplier maximum value.</value>
        decimal TripMultiplierMaxValue { get; }
    }
}
