namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    /// <summary>
    /// Interface IAdaptiveMonitoringLimit
    /// </summary>
    public interface IAdaptiveMonitoringLimit : IConfigurationSerializationReferenceable, IDefinedObject, INotifyPropertyChanged, IConfigurationNodeChild
    {
        /// <summary>
        /// Gets the alarm.
        /// </summary>
        /// <value>The alarm.</value>
        IAdaptiveMonitoringFixedLimitAlarm Alarm { get; }

        /// <summary>
        /// Gets or sets the lower limit.
        /// </summary>
        /// <value>The lower limit.</value>
        PhysicalValue LowerLimit { get; set; }

        /// <summary>
        /// Gets the coefficient min value.
        /// </summary>
        /// <value>The coefficient min value.</value>
        decimal CoefficientMinValue { get; }

        /// <summary>
        /// Gets the coefficient max value.
        /// </summary>
        /// <value>The coefficient max value.</value>
        decimal CoefficientMaxValue { get; }

        /// <summary>
        /// Gets or sets the coefficient.
        /// </summary>
        /// <value>The coefficient.</value>
        decimal Coefficient { get; set; }

        /// <summary>
        /// Gets or sets the upper limit.
        /// </summary>
        /// <value>The upper limit.</value>
        PhysicalValue UpperLimit { get; set; }
    }
}
