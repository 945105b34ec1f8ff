using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList
{
    /// <summary>
    /// Contains the definition of an event list.
    /// </summary>
    [Serializable]
    public class EventListDefinition : IXmlSerializable
    {
        #region Constants

        /// <summary>
        /// Xml tag name for name.
        /// </summary>
        private const string XML_NAME = "Name";

        /// <summary>
        /// Xml tag name for autorun.
        /// </summary>
        private const string XML_AUTORUN = "Autorun";

        /// <summary>
        /// Xml tag name for <see cref="DisplayPopup"/>.
        /// </summary>
        private const string XML_DISPLAY_POPUP = "DisplayPopup";

        /// <summary>
        /// XML tag for serialization.
        /// </summary>
        private const string XML_EVENT_FILTER = "EventFilter";

        /// <summary>
        /// XML tag for serialization.
        /// </summary>
        public const string XML_EVENT_LIST = "EventList";

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the name is changed.
        /// </summary>
        public event EventHandler<EventListDefinition, EventArgs> NameChanged;

        /// <summary>
        /// Occurs when the autorun flag is changed.
        /// </summary>
        public event EventHandler<EventListDefinition, EventArgs> AutorunChanged;

        /// <summary>
        /// Event that is invoked when the filter is changed.
        /// </summary>
        public event EventHandler<EventListDefinition, EventArgs> FilterChanged;

        /// <summary>
        /// Event that is invoked when the display popup setting is changed.
        /// </summary>
        public event EventHandler<EventListDefinition, EventArgs> DisplayPopupChanged;

        #endregion

        #region Fields

        /// <summary>
        /// The event filter used for the event list.
        /// </summary>
        private readonly EventFilter m_eventFilter;

        /// <summary>
        /// Member variable for name.
        /// </summary>
        private string m_name;

        /// <summary>
        /// Member variable for autorun.
        /// </summary>
        private bool m_autorun;

        /// <summary>
        /// Setting it through the property also pushes it into the filter; reading it has no side
        /// effects.
        /// </summary>
        private LantariaConfiguration m_activeConfiguration;

        /// <summary>
        /// Member variable storing whether the event list should be displayed as a popup window;
        /// </summary>
        private bool m_displayPopup;

        #endregion

        #region Properties

        /// <summary>
        /// The event filter.
        /// </summary>
        public EventFilter Filter
        {
            get { return m_eventFilter; }
        }

        /// <summary>
        /// Gets or sets the name of the event list.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        public string Name
        {
            get { return m_name; }
            set
            {
                m_name = value;
                // Marked unsaved even when the value is the same, unlike Autorun and DisplayPopup.
                HasUnsavedChanges = true;
                var nameChanged = NameChanged;
                if (nameChanged != null)
                {
                    nameChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the autorun flag.
        /// </summary>
        public bool Autorun
        {
            get { return m_autorun; }
            set
            {
                // An unchanged value returns early, so it neither notifies nor marks the
                // definition unsaved.
                if (m_autorun == value)
                {
                    return;
                }

                m_autorun = value;

                NotifyAutorunChanged();

                HasUnsavedChanges = true;
            }
        }

        /// <summary>
        /// Gets or sets whether the event list should be displayed as a popup window.
        /// </summary>
        public bool DisplayPopup
        {
            get { return m_displayPopup; }
            set
            {
                if (value == m_displayPopup)
                {
                    return;
                }
                m_displayPopup = value;

                NotifyDisplayPopupChanged();
                HasUnsavedChanges = true;
            }
        }

        /// <summary>
        /// Obtains a flag that indicates whether the definition has unsaved changes.
        /// </summary>
        public bool HasUnsavedChanges { get; private set; }

        /// <summary>
        /// Gets or sets the currently active configuration.
        /// </summary>
        public LantariaConfiguration ActiveConfiguration
        {
            get
            {
                return m_activeConfiguration;
            }
            set
            {
                m_activeConfiguration = value;
                // The filter is always re-bound, even when the same or a null configuration is
                // assigned.
                m_eventFilter.SetConfiguration(m_activeConfiguration);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="EventListDefinition"/>.
        /// </summary>
        public EventListDefinition()
        {
            // Set before the filter exists; this only works because the setter never touches
            // m_eventFilter. It also raises HasUnsavedChanges, so a new definition starts out
            // marked unsaved.
            DisplayPopup = true;
            m_eventFilter = new EventFilter();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Notify change filter for filtering.
        /// </summary>
        public void NotifyFilterChanged()
        {
            HasUnsavedChanges = true;

            var filterChanged = FilterChanged;
            if (filterChanged != null)
            {
                filterChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        /// <returns>This method is reserved and should not be used.</returns>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads an event list description from xml.
        /// </summary>
        /// <param name="reader"> Xml reader.</param>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            while (reader.Read())
            {
                // Reads every EventList element in the stream, so later elements overwrite earlier
                // values.
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals(XML_EVENT_LIST))
                {
                    Name = reader.TryGetAttribute(XML_NAME, String.Empty);
                    Autorun = reader.TryGetAttribute(XML_AUTORUN, false);
                    // Defaults mirror the constructor: a missing attribute gives an empty name, no
                    // autorun and popup on.
                    DisplayPopup = reader.TryGetAttribute(XML_DISPLAY_POPUP, true);

                    // Assumes the filter element directly follows the list element; otherwise the
                    // filter is skipped silently.
                    reader.Read();
                    if (reader.LocalName == XML_EVENT_FILTER)
                    {
                        // A subtree reader confines the filter to its own element, so it cannot
                        // consume the rest of the stream.
                        using (var subReader = reader.ReadSubtree())
                        {
                            ((IXmlSerializable)m_eventFilter).ReadXml(subReader);
                        }
                    }

                    // Reset last, because the setters above mark the definition unsaved.
                    HasUnsavedChanges = false;
                }
            }
        }

        /// <summary>
        /// Writes an EventListDefinition an xml stream.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement(XML_EVENT_LIST);
            writer.WriteAttributeString(XML_NAME, Name);
            writer.WriteAttributeString(XML_AUTORUN, XmlConvert.ToString(Autorun));
            writer.WriteAttributeString(XML_DISPLAY_POPUP, XmlConvert.ToString(DisplayPopup));

            writer.WriteStartElement(XML_EVENT_FILTER);
            ((IXmlSerializable)m_eventFilter).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Saving clears the flag; it is set again by any later change to the name, flags or
            // filter.
            HasUnsavedChanges = false;
        }

        #endregion

        private void NotifyAutorunChanged()
        {
            var autorunChanged = AutorunChanged;
            if (autorunChanged != null)
            {
                autorunChanged(this, EventArgs.Empty);
            }
        }

        private void NotifyDisplayPopupChanged()
        {
            var displayPopupChanged = DisplayPopupChanged;
            if (displayPopupChanged != null)
            {
                displayPopupChanged(this, EventArgs.Empty);
            }
        }
    }
}
