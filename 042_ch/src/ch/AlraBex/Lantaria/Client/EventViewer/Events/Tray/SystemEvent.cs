/*
 * Builds the tray notification for a system event item with the same steps as PersistedEvent. The
 * constructor runs the base constructor, then Parse fills the title, description, 32-pixel icon
 * and severity once. The read-only property overrides only return those fields.
 */
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Events;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray
{
    public class SystemEvent : TrayEvent
    {
        private const char NAME_SEPARATOR_CHAR = '#';
        string m_title;
        string m_description;
        Image m_image;
        EventSeverity m_severity;

        private readonly Dictionary<LantariaEventLevel, EventSeverity> m_severitiesMatching = new Dictionary<LantariaEventLevel, EventSeverity>()
        {
            {LantariaEventLevel.Error, EventSeverity.Error},
            {LantariaEventLevel.Warning, EventSeverity.Warning},
            {LantariaEventLevel.Information, EventSeverity.Information}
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

        public SystemEvent(ILantariaEventItem lantariaEvent) : base(lantariaEvent)
        {
            Parse(lantariaEvent);
        }

        private void Parse(ILantariaEventItem lantariaEvent)
        {
            // Splitting on '#' and keeping the last part makes "Group#Sub#Alarm" show as "Alarm".
            // A name with no '#' shows unchanged, and a trailing '#' leaves the title empty.
            m_title = lantariaEvent.Configuration.Name.Split(NAME_SEPARATOR_CHAR).LastOrDefault();
            m_description = lantariaEvent.Message;
            m_image = ResizeImage(lantariaEvent.Level.GetIcon(), 32, 32);
            // Any level absent from the three-entry map becomes OutOfRange.
            m_severity = m_severitiesMatching.ContainsKey(lantariaEvent.Level) ? m_severitiesMatching[lantariaEvent.Level] : EventSeverity.OutOfRange;
        }
    }
}
