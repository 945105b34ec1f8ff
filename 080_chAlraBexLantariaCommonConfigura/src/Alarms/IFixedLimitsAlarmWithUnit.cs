namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// defines capabilities of alarms using a physical units
    /// </summary>
    public interface IFixedLimitsAlarmWithUnit : IFixedLimitsAlarm
    {
        /// <summary>
        /// Gets the limits unit.
        /// </summary>
        Unit LimitsUnit { get; }
    }
}
