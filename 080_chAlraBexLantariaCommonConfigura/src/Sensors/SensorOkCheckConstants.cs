namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Defines the constant values used by the classes that implement ISensorOkCheck
/// </summary>
public static class SensorOkCheckConstants
{
    /// <summary>
    /// Delay bounds are in seconds; they feed the DurationRangeValidation on Delay, so 0 to 60
    /// seconds is the accepted range.
    /// </summary>
    public const float DELAY_MIN_DURATION = 0;
    public const float DELAY_MAX_DURATION = 60;
    /// <summary>
    /// Limit bounds accept either volts (-30 to 30) or amperes (-0.03 to 0.03) through one
    /// validation attribute.
    /// </summary>
    public const float VOLTAGE_MIN_VALUE = -30;
    public const float VOLTAGE_MAX_VALUE = 30;
    public const float AMPERE_MIN_VALUE = -0.03f;
    public const float AMPERE_MAX_VALUE = 0.03f;

    /// <summary>
    /// Gets a <see cref="Duration"/> with a value of 10 seconds.
    /// </summary>
    public static Duration DefaultDelay { get; } = new(10, DurationUnit.Second);
}
