/*
 * Turns an alarm event item into a tray notification's title, <br>-separated description, 32-pixel
 * icon and tray severity. The constructor passes the item to the base class, casts it to the alarm
 * item type and calls Parse once. Parse fills four fields, and the overridden read-only properties
 * return them unchanged.
 */
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;


namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray
{
    public class AlarmEvent : TrayEvent
    {
        string m_title;
        string m_description;
        Image m_image;
        EventSeverity m_severity;
        /// <summary>
        /// Maps the alarm's SeverityTo level onto tray severities. Parse turns Severity0, and any
        /// level not listed here, into OutOfRange.
        /// </summary>
        private readonly Dictionary<SeverityLevel, EventSeverity> m_severitiesMatching =
            new Dictionary<SeverityLevel, EventSeverity>()
        {
            {SeverityLevel.Severity0, EventSeverity.OutOfRange},
            {SeverityLevel.Severity1, EventSeverity.Normal},
            {SeverityLevel.Severity2, EventSeverity.AlarmInformation},
            {SeverityLevel.Severity3, EventSeverity.Alert},
            {SeverityLevel.Severity4, EventSeverity.Danger}
        };

        public override string Title
        {
            get { return m_title; }
        }

        public override string Description
        {
            get { return m_description; }
        }

        public override Image Image
        {
            get { return m_image; }
        }

        public override EventSeverity Severity
        {
            get { return m_severity; }
        }

        public AlarmEvent(ILantariaEventItem eventItem)
            : base(eventItem)
        {
            // The cast throws InvalidCastException unless the item is an ILantariaAlarmEventItem.
            var alarmItem = (ILantariaAlarmEventItem)eventItem;
            Parse(alarmItem);
        }

        private void Parse(ILantariaAlarmEventItem item)
        {
            m_title = item.SeverityTo.GetName(true);
            // The description's lines are joined with <br>. With a point it has three lines:
            // machine unit name, point name and entity name. Without a point it has only the unit
            // name and the entity name.
            if (item.Configuration.ConfigurationNode.DataEntity.Point != null)
            {
                m_description = string.Format("{0}<br>{1}<br>{2}", item.Configuration.ConfigurationNode.DataEntity.GetMachineUnitName(), item.Configuration.ConfigurationNode.DataEntity.Point.PointName, item.Configuration.ConfigurationNode.DataEntity.Name);
            }
            else
            {
                m_description = string.Format("{0}<br>{1}", item.Configuration.ConfigurationNode.DataEntity.GetMachineUnitName(), item.Configuration.ConfigurationNode.DataEntity.Name);
            }
            // The icon is drawn in the severity level's own color and scaled to 32 by 32 pixels
            // through the base class's ResizeImage.
            m_image = ResizeImage(item.SeverityTo.GetIcon(item.SeverityTo.GetColor()), 32, 32);
            m_severity = m_severitiesMatching.ContainsKey(item.SeverityTo) ? m_severitiesMatching[item.SeverityTo] : EventSeverity.OutOfRange;
        }
    }
}
