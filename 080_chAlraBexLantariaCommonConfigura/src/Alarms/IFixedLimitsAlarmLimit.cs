namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    using System;
    using System.ComponentModel;

    using ch.AlraBex.Lantaria.Persistance.Definitions;

    /// <summary>
    /// Defines capabilities of fixed limit alarm limit.
    /// </summary>
    public interface IFixedLimitsAlarmLimit : IDefinedObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets a value indicating whether this limit is disabled.
        /// </summary>
        /// <remarks>If this limit is disabled the <see cref="IsActive"/> is always false.</remarks>
        bool IsDisabled { get; set; }

        /// <summary>
        /// Gets a boolean value indicating whether the limit is currently active.
        /// It may be disabled or not active due to hysteresis effect.
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// Gets the severity level associated with the limit.
        /// </summary>
        SeverityLevel SeverityLevel { get; }

        /// <summary>
        /// Gets or sets the alarm limit value.
        /// </summary>
        PhysicalValue Limit { get; set; }

        /// <summary>
        /// Gets or sets the hysteresis value for the alarm.
        /// </summary>
        PhysicalValue Hysteresis { get; set; }

        /// <summary>
        /// Gets or sets the 'TimeDelay' which is the time duration after which the entity set (because the related alarm is raised) and if the 'latched' setting is 'true' 
        /// is reset. 
        /// </summary>
        TimeSpan TimeDelay { get; set; }

        /// <summary>
        /// Gets the time delay maximum value.
        /// </summary>
        TimeSpan TimeDelayMaxValue { get; }

        /// <summary>
        /// Gets or sets the AlarmEntityLimit type.
        /// A limit can be a negative or positive value, and it can be same or different from the severity level (Alert, Danger) of the fix limit alarm
        /// </summary>
        AlarmBooleanEntityLimit EntityLimitType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Alarm Boolean Entity remains in the active state after being triggered.
        /// </summary>
        bool IsLatched { get; set; }

        /// <summary>
        /// Updates the alarm limit unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        void UpdateUnit(Unit unit);
    }
}
