namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface defining capabilities of an alarm, which is subject to amplitude  fixed limits.
    /// </summary>
    public partial interface IAmplitudeFixedLimitsAlarm : IFixedLimitsAlarm
    {
        /// <summary>
        /// Gets an enumeration allowing to get the fixed limits alarm limits.
        /// </summary>
        IEnumerable<IFixedLimitsAlarmLimit> FixedLimitsAlarmLimits { get; }

        /// <summary>
        /// Gets or sets the unit associated  with the fixed limits alarms limits.
        /// </summary>
        Unit FixedLimitsAlarmsLimitsUnit { get; set; }
    }
}
