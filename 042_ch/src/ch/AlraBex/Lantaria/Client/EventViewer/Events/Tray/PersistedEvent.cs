/*
 * Builds the tray notification for a persisted event item. After the base constructor, Parse runs
 * once and fills the fields that the overridden properties return. The title comes from the
 * configuration name, the description from the event message, and the 32-pixel icon and the
 * severity from the event level.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Events;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray
{
    public class PersistedEvent : TrayEvent
    {
        string _title;
        string _description;
        Image _image;
        EventSeverity _severity;
        private const char NAME_SEPARATOR_CHAR = '#';
        private readonly Dictionary<LantariaEventLevel, EventSeverity> _severitiesMatching = new Dictionary<LantariaEventLevel, EventSeverity>()
        {
            {LantariaEventLevel.Error, EventSeverity.Error},
            {LantariaEventLevel.Warning, EventSeverity.Warning},
            {LantariaEventLevel.Information, EventSeverity.Information}
        };

        public override string Title
        {
            get { return _title; }
        }

        public override string Description
        {
            get { return _description; }
        }

        public override Image Image
        {
            get { return _image; }
        }

        public override EventSeverity Severity
        {
            get { return _severity; }
        }

        public PersistedEvent(ILantariaEventItem eventItem) : base(eventItem)
        {
            Parse(eventItem);
        }

        private void Parse(ILantariaEventItem lantariaEvent)
        {
            // Only the text after the last '#' becomes the title. A name "A#B#C" gives "C", a name
            // without '#' is kept whole, and a name ending in '#' gives an empty title.
            _title = lantariaEvent.Configuration.Name.Split(NAME_SEPARATOR_CHAR).LastOrDefault();
            _description = lantariaEvent.Message;
            _image = ResizeImage(lantariaEvent.Level.GetIcon(), 32, 32);
            // Error, Warning and Information map one to one, and any other level becomes
            // OutOfRange.
            _severity =_severitiesMatching.ContainsKey(lantariaEvent.Level) ? _severitiesMatching[lantariaEvent.Level] : EventSeverity.OutOfRange;
        }
    }
}
