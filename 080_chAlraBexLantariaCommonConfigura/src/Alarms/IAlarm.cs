namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

    /// <summary>
    ///    Base interface for alarm objects.
    /// </summary>
    public interface IAlarm : IConfigurationNode
    {
        /// <summary>
        /// Gets the data entity on which the alarms are defined.
        /// </summary>
        IDataEntity DataEntity { get; }

        /// <summary>
        /// Gets the 'category' of the alarm i.e. server or device otherwise absent.
        /// </summary>
        /// <remarks>This property is used for the 'Processing unit' server.</remarks>
        AlarmCategory Category { get; }

        /// <summary>
        /// Gets the severity level  change event.
        /// </summary>
        ILantariaAlarmEventEntity SeverityLevelChangeEvent { get; }

        /// <summary>
        /// Gets a value indicating whether event generation is disabled
        /// </summary>
        /// <value><c>true</c> if this instance is event generation disabled; otherwise, <c>false</c>.</value>
        bool IsEventGenerationDisabled { get; }
    }
}
