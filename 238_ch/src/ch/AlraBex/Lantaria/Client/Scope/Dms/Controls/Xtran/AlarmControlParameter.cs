using System;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xtran
{
    /// <summary>
    /// The AlarmControlParameter class represents the parameters for configuring the severity level of an alarm control.
    /// </summary>
    /// <remarks>
    /// The AlarmControlParameter class holds an alarm together with its current severity level
    /// and an AlarmControl that displays them.
    /// </remarks>
    public class AlarmControlParameter : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the AlarmControlParameter class for the given alarm.
        /// </summary>
        /// <remarks>
        /// Creates the AlarmControl and assigns the alarm to it.
        /// </remarks>
        public AlarmControlParameter(DmsXtranFixedLimitsAlarmBase alarm)
        {
            Alarm = alarm;
            AlarmControl = new AlarmControl();
            // The handle is created before the alarm is assigned, because the Alarm setter only
            // queues the label refresh when a handle exists.
            AlarmControl.CreateControl();
            // If the alarm is inactive, the control ignores it and stays hidden.
            AlarmControl.Alarm = Alarm;
        }
        /// <summary>
        /// Gets the AlarmControl object associated with the alarm.
        /// </summary>
        public AlarmControl AlarmControl { get; private set; }
        /// <summary>
        /// Gets the DmsXtranFixedLimitsAlarmBase object associated with the alarm.
        /// </summary>
        /// <value>The DmsXtranFixedLimitsAlarmBase object.</value>
        /// <remarks>
        /// The Alarm property is used to get the DmsXtranFixedLimitsAlarmBase object associated with the alarm.
        /// </remarks>
        public DmsXtranFixedLimitsAlarmBase Alarm { get; private set; }
        /// <summary>
        /// Gets or sets the severity level of the alarm.
        /// </summary>
        public SeverityLevel SeverityLevel
        {
            get { return m_severityLevel; }
            set
            {
                m_severityLevel = value;
                // Every assignment is forwarded; the control itself ignores values that have not
                // changed.
                AlarmControl.SeverityLevel = m_severityLevel;
            }
        }
        
        private SeverityLevel m_severityLevel;
        /// <summary>
        /// Releases the resources used by the AlarmControlParameter instance.
        /// </summary>
        public void Dispose()
        {
            // This instance created the control, so it disposes it.
            AlarmControl.Dispose();
        }
    }
}
