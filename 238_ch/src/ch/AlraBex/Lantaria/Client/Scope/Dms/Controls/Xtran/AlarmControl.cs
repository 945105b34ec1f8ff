/*
 * Shows a fixed-limits alarm as a row of five indicator labels and lights the ones that match the
 * current severity level. Assigning an active alarm makes the control visible, hides the labels
 * whose limits are disabled, stores each label's severity color in its Tag and greys every label
 * out. Severity changes, and each new alarm, queue SetSeverityLevel on the control's thread
 * through BeginInvoke, and SetSeverityLevel enables the matching labels. EditValue unpacks an
 * AlarmControlParameter, setting Alarm before SeverityLevel, so the label colors exist before any
 * label is lit.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xtran
{
    /// <summary>
    /// The AlarmControl class represents a user control for displaying alarm status.
    /// </summary>
    public partial class AlarmControl : XtraUserControl
    {
        /// <summary>
        /// Initializes a new instance of the AlarmControl class.
        /// </summary>
        /// <remarks>
        /// The control visualizes different levels of alarms, such as danger, alarm and no alarm.
        /// It stays hidden until an active alarm is assigned.
        /// </remarks>
        public AlarmControl()
        {
            InitializeComponent();
            Visible = false;
            // One cached delegate is reused for every BeginInvoke call, so no new delegate is
            // created per update.
            m_setSeverityLevel = SetSeverityLevel;
        }
        /// <summary>
        /// Gets or sets the severity level of the alarm.
        /// </summary>
        public SeverityLevel SeverityLevel
        {
            get { return m_severityLevel; }
            set
            {
                // Only a changed level queues a repaint. Without a window handle the level is just
                // stored, and it is drawn only when a later alarm or level change queues
                // SetSeverityLevel.
                if (m_severityLevel != value)
                {
                    m_severityLevel = value;
                    if (IsHandleCreated)
                    {
                        // BeginInvoke runs the update on the control's thread and returns without
                        // waiting, so this setter can be called from another thread.
                        BeginInvoke(m_setSeverityLevel);
                    }
                }
            }
        }
        /// <summary>
        /// Gets an object representing the alarm associated with this instance.
        /// </summary>
        public DmsXtranFixedLimitsAlarmBase? Alarm
        {
            get { return m_alarm; }
            internal set
            {
                // Reassigning the same alarm instance does nothing. An inactive or null value
                // falls to the else branch and only hides the control, keeping the previous alarm.
                if (value is { } && !ReferenceEquals(m_alarm, value) && value.IsActive)
                {
                    Visible = true;
                    m_alarm = value;
                    m_lblDangerPlus.Visible = !m_alarm.DangerPlusLimit.IsDisabled;
                    m_lblDangerMinus.Visible = !m_alarm.DangerMinusLimit.IsDisabled;
                    m_lblAlarmPlus.Visible = !m_alarm.AlarmPlusLimit.IsDisabled;
                    m_lblAlarmMinus.Visible = !m_alarm.AlarmMinusLimit.IsDisabled;
                    var alarmOwner = (IAlarm)m_alarm;
#pragma warning disable CA2000 // Dispose objects before losing scope
                    // Tag holds the Color that SetLabelEnabled reads back: danger labels take the
                    // Severity4 color, alarm labels Severity3, and the no-alarm label Severity1.
                    // The cast assumes the alarm's data entity is an IAlarmsOwner.
                    m_lblDangerPlus.Tag = ((IAlarmsOwner?)alarmOwner.DataEntity)!.GetSeverityColor(SeverityLevel.Severity4);
                    m_lblDangerMinus.Tag = ((IAlarmsOwner?)alarmOwner.DataEntity)!.GetSeverityColor(SeverityLevel.Severity4);
                    m_lblAlarmPlus.Tag = ((IAlarmsOwner?)alarmOwner.DataEntity)!.GetSeverityColor(SeverityLevel.Severity3);
                    m_lblAlarmMinus.Tag = ((IAlarmsOwner?)alarmOwner.DataEntity)!.GetSeverityColor(SeverityLevel.Severity3);
                    m_lblNoAlarm.Tag = ((IAlarmsOwner?)alarmOwner.DataEntity)!.GetSeverityColor(SeverityLevel.Severity1);
#pragma warning restore CA2000 // Dispose objects before losing scope
                    // All labels start grey until the queued SetSeverityLevel lights the ones for
                    // the current level.
                    SetLabelEnabled(m_lblDangerPlus, false);
                    SetLabelEnabled(m_lblDangerMinus, false);
                    SetLabelEnabled(m_lblAlarmPlus, false);
                    SetLabelEnabled(m_lblAlarmMinus, false);
                    SetLabelEnabled(m_lblNoAlarm, false);
                    if (IsHandleCreated)
                    {
                        BeginInvoke(m_setSeverityLevel);
                    }
                }
                else if (value is null || !value.IsActive)
                {
                    Visible = false;
                }
            }
        }
        /// <summary>
        /// Gets or sets the edited value.
        /// </summary>
        /// <remarks>
        /// Setting an AlarmControlParameter assigns its alarm and severity level;
        /// any other value clears the alarm.
        /// </remarks>
        public object? EditValue
        {
            get { return Alarm; }
            set
            {
                if (value is AlarmControlParameter)
                {
                    var alarm = (AlarmControlParameter)value;
                    Alarm = alarm.Alarm;
                    SeverityLevel = alarm.SeverityLevel;
                }
                else
                {
                    // Any value other than an AlarmControlParameter, including null, hides the
                    // control.
                    Alarm = null;
                }
            }
        }
        /// <summary>
        /// Maps the stored level to lit labels. For example, Severity3 lights only the plus alarm
        /// label, and NegativeSeverity4 lights both minus labels. Severity1 lights only the
        /// no-alarm label, and Unknown or NotApplicable lights none. Any other level throws on the
        /// control's thread.
        /// </summary>
        private void SetSeverityLevel()
        {
            if (m_severityLevel == SeverityLevel.Severity1)
            {
                SetLabelEnabled(m_lblNoAlarm, true);
                SetLabelEnabled(m_lblAlarmPlus, false);
                SetLabelEnabled(m_lblAlarmMinus, false);
                SetLabelEnabled(m_lblDangerPlus, false);
                SetLabelEnabled(m_lblDangerMinus, false);
            }
            else if (m_severityLevel == SeverityLevel.Severity3 || m_severityLevel == SeverityLevel.NegativeSeverity3)
            {
                SetLabelEnabled(m_lblNoAlarm, false);
                SetLabelEnabled(m_lblAlarmPlus, !m_severityLevel.IsNegative);
                SetLabelEnabled(m_lblAlarmMinus, m_severityLevel.IsNegative);
                SetLabelEnabled(m_lblDangerPlus, false);
                SetLabelEnabled(m_lblDangerMinus, false);
            }
            else if (m_severityLevel == SeverityLevel.Severity4 || m_severityLevel == SeverityLevel.NegativeSeverity4)
            {
                SetLabelEnabled(m_lblNoAlarm, false);
                SetLabelEnabled(m_lblAlarmPlus, !m_severityLevel.IsNegative);
                SetLabelEnabled(m_lblAlarmMinus, m_severityLevel.IsNegative);
                SetLabelEnabled(m_lblDangerPlus, !m_severityLevel.IsNegative);
                SetLabelEnabled(m_lblDangerMinus, m_severityLevel.IsNegative);
            }
            else if (m_severityLevel == SeverityLevel.Unknown || m_severityLevel == SeverityLevel.NotApplicable)
            {
                SetLabelEnabled(m_lblNoAlarm, false);
                SetLabelEnabled(m_lblAlarmPlus, false);
                SetLabelEnabled(m_lblAlarmMinus, false);
                SetLabelEnabled(m_lblDangerPlus, false);
                SetLabelEnabled(m_lblDangerMinus, false);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        private static void SetLabelEnabled(LabelControl label, bool enabled)
        {
            // A lit label is painted with its Tag color, so the Tag must already hold a Color. A
            // grey label uses fixed colors.
            label.Enabled = enabled;
            if (enabled)
            {
                label.Appearance.BorderColor = Color.Black;
                label.BackColor = (Color)label.Tag!;
            }
            else
            {
                label.Appearance.BorderColor = Color.Gainsboro;
                label.BackColor = Color.LightGray;
            }
        }

        private DmsXtranFixedLimitsAlarmBase? m_alarm;
        private SeverityLevel m_severityLevel;
        private readonly Action m_setSeverityLevel;
    }
}
