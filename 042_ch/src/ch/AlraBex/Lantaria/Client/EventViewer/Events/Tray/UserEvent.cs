/*
 * Builds the tray entry for user-generated events. The constructor hands the item to the base
 * class, then Parse sets the title from resources, the description from the item's message, a 32
 * by 32 icon for its level, and a severity mapped from that level.
 */
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.EventViewer.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Events;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray
{
	using Resources = ch.AlraBex.Lantaria.Client.EventViewer.Properties.Resources;

    /// <summary>
    /// Default implementation for all User events.
    /// </summary>
    public class UserEvent : TrayEvent
    {
        /// <summary>
        /// These fields are set once in Parse and exposed only through the read-only overrides
        /// below.
        /// </summary>
        private string m_title;
        private string m_description;
        private Image m_image;
        private EventSeverity m_severity;

        public override string Title => m_title;

        public override string Description => m_description;

        public override Image Image => m_image;

        public override EventSeverity Severity => m_severity;

        /// <summary>
        /// Dictionary to match severities from LANTARIA level to EventSeverity.
        /// </summary>
        private readonly Dictionary<LantariaEventLevel, EventSeverity> m_severitiesMatching = new()
        {
            { LantariaEventLevel.Error, EventSeverity.Error },
            { LantariaEventLevel.Warning, EventSeverity.Warning },
            { LantariaEventLevel.Information, EventSeverity.Information }
        };

        public UserEvent(ILantariaEventItem lantariaEvent) : base(lantariaEvent)
        {
            // Field initializers, including the level mapping, run before the base constructor, so
            // Parse can use the mapping. Until Parse finishes, the overridden properties return
            // null or default values.
            Parse(lantariaEvent);
        }

        private void Parse(ILantariaEventItem lantariaEvent)
        {
            m_title = Resources.UserEventTitle;
            m_description = lantariaEvent.Message;
            m_image = ResizeImage(lantariaEvent.Level.GetIcon(), new Size(32,32).Width, new Size(32, 32).Height);
            // Only Error, Warning and Information levels are mapped, and any other level gives
            // Unknown. For example, a Warning level becomes EventSeverity.Warning, which has the
            // value 4.
            m_severity = (m_severitiesMatching.ContainsKey(lantariaEvent.Level)
                ? m_severitiesMatching[lantariaEvent.Level]
                : EventSeverity.Unknown);
        }
    }
}
