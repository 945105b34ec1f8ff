using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
namespace ch.AlraBex.Lantaria.Client.Filters.States {
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    /// <summary>
    /// Defines a criterion that reflects the item filter criteria configuration for the definition of an item constraint.
    /// </summary>
    [Serializable]
    public class StateValuesCriterion : ItemCriterion {
        /// <summary>
        /// Gets the state values criterion's state values.
        /// </summary>
        /// <value>
        /// The state values.
        /// </value>
        public IEnumerable<ILantariaStateValue> StateValues {
            get {
                return m_stateValues.AsReadOnly();
            }
        }
        /// <summary>
        /// Sets the state values criterion's state values to be monitored.
        /// </summary>
        /// <param name="stateValues">The state values.</param>
        public void SetStateValues(params ILantariaStateValue[] stateValues) {
            m_stateValues.Clear();
            m_stateValues.AddRange(stateValues);
        }
        /// <summary>
        /// Extracts a constraint from the criterion.
        /// </summary>
        public StateValuesConstraint ExtractConstraint() {
            return new StateValuesConstraint(m_stateValues);
        }
        protected override void OnReadXml(XmlReader reader) {
            m_stateValues.Clear();
        }
        protected override void OnWriteXml(XmlWriter writer) {
        }
        private readonly List<ILantariaStateValue> m_stateValues = new List<ILantariaStateValue>();
    }
}
namespace ch.AlraBex.Lantaria.Client.Filters.Properties {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(global::Resx.GetString(34965), typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string FilterValidationError_LiveAndHistorical {
            get {
                return ResourceManager.GetString(global::Resx.GetString(35828), resourceCulture);
            }
        }
        internal static string FilterValidationError_MultipleLive {
            get {
                return ResourceManager.GetString(global::Resx.GetString(35755), resourceCulture);
            }
        }
        internal static string FilterValidationError_NoTimeRange {
            get {
                return ResourceManager.GetString(global::Resx.GetString(35709), resourceCulture);
            }
        }
        internal static string TimeCriterionControl_All {
            get {
                return ResourceManager.GetString(global::Resx.GetString(35667), resourceCulture);
            }
        }
        internal static string TimeCriterionControl_BufferSize {
            get {
                return ResourceManager.GetString(global::Resx.GetString(35627), resourceCulture);
            }
        }
        internal static string TimeCriterionControl_Duration {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36095), resourceCulture);
            }
        }
        internal static string TimeCriterionControl_UnlimitedBufferSize {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36057), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_FromItem {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36022), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastDay {
            get {
                return ResourceManager.GetString(global::Resx.GetString(35986), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastDays {
            get {
                return ResourceManager.GetString(global::Resx.GetString(35873), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastHour {
            get {
                return ResourceManager.GetString(global::Resx.GetString(35853), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastHours {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36329), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastMonth {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36298), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastMonths {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36279), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastWeek {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36241), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastWeeks {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36221), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastYear {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36190), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_LastYears {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36154), resourceCulture);
            }
        }
        internal static string TimeSelectionPanel_ToFrom {
            get {
                return ResourceManager.GetString(global::Resx.GetString(36135), resourceCulture);
            }
        }
    }
}
namespace ch.AlraBex.Lantaria.Client.Filters.Events {
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using Lantaria.Common.Configuration.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Defines a criterion that reflects the item filter criteria configuration for the definition of an item constraint.
    /// </summary>
    [Serializable]
    public class AcknowledgementCriterion : ItemCriterion, IXmlSerializable {
        private const string XML_ACKNOWLEDGEMENT_CRITERION = "AcknowledgementCriterion";
        private const string XML_ACKNOWLEDGED = "Acknowledged";
        private const string XML_NOT_ACKNOWLEDGED = "NotAcknowledged";

        /// <summary>
        /// Gets or sets a value indicating whether acknowledged events will be retrieved.
        /// </summary>
        /// <value>
        /// <c>true</c> if acknowledged events will be retrieved; otherwise, <c>false</c>.
        /// </value>
        public Boolean Acknowledged { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether not acknowledged events will be retrieved.
        /// </summary>
        /// <value>
        /// <c>true</c> if not acknowledged events will be retrieved; otherwise, <c>false</c>.
        /// </value>
        public Boolean NotAcknowledged { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AcknowledgementCriterion" /> class.
        /// </summary>
        public AcknowledgementCriterion() {
            Acknowledged = true;
            NotAcknowledged = true;
        }

        /// <summary>
        /// Extracts a constraint from the criterion.
        /// </summary>
        public AcknowledgementConstraint ExtractConstraint() {
            return new AcknowledgementConstraint(Acknowledged, NotAcknowledged);
        }

        XmlSchema IXmlSerializable.GetSchema() {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader) {
            OnReadXml(reader);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer) {
            OnWriteXml(writer);
        }

        /// <summary>
        /// Performs the actual deserialization of the item's XML.
        /// </summary>
        /// <param name="reader">The source <see cref="XmlReader" />.</param>
        protected override void OnReadXml(XmlReader reader) {
            while (reader.Read()) {
                if (reader.Name == XML_ACKNOWLEDGEMENT_CRITERION && reader.NodeType == XmlNodeType.Element) {
                    Acknowledged = reader.TryGetAttribute(XML_ACKNOWLEDGED, true);
                    NotAcknowledged = reader.TryGetAttribute(XML_NOT_ACKNOWLEDGED, true);
                } else {
                    if (reader.Name == XML_ACKNOWLEDGEMENT_CRITERION && reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the actual serialization of the item to the specified <see cref="XmlWriter" />.
        /// </summary>
        /// <param name="writer">The target <see cref="XmlWriter" />.</param>
        protected override void OnWriteXml(XmlWriter writer) {
            writer.WriteAttributeString(XML_ACKNOWLEDGED, Acknowledged);
            writer.WriteAttributeString(XML_NOT_ACKNOWLEDGED, NotAcknowledged);
        }
    }
    /// <summary>
    /// Defines a criterion that reflects the item filter criteria configuration for the definition of an item constraint.
    /// </summary>
    [Serializable]
    public class ConfigurationNodesCriterion : ItemCriterion, IXmlSerializable {
        private const string XML_CONFIGURATIONNODES = "ConfigurationNodes";
        private const string XML_CONFIGURATIONNODE = "ConfigurationNode";

        private List<IConfigurationNode> _configurationNodes;

        /// <summary>
        /// Gets the node configurationNodes.
        /// </summary>
        /// <value>
        /// The configurationNodes.
        /// </value>
        public ICollection<IConfigurationNode> ConfigurationNodes {
            get { return _configurationNodes; }
        }

        private LantariaConfiguration _configuration;
        private List<Guid> _readIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationNodesCriterion" /> class.
        /// </summary>
        public ConfigurationNodesCriterion() {
            _configurationNodes = new List<IConfigurationNode>();
        }

        /// <summary>
        /// Sets the LANTARIA configuration that is currently being edited.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public void SetConfiguration(LantariaConfiguration configuration) {
            _configuration = configuration;
            if (_configuration != null) {
                if (_readIds != null) {
                    _configurationNodes.Clear();
                    foreach (Guid id in _readIds) {
                        IConfigurationNode node = _configuration.FindFirst<IConfigurationNode>(c => c.Id.Equals(id));
                        if (node != null) {
                            _configurationNodes.Add(node);
                        }
                    }
                    _readIds = null;
                }
                else {
                    if (_configurationNodes.Any()) {
                        List<IConfigurationNode> availableConfigurationNodesList =
                           configuration.FindAll(c => true, true, true)
                              .Distinct()
                              .Where(ncn => _configurationNodes.Any(ecf => ecf.Id.Equals(ncn.Id)))
                              .ToList();
                        _configurationNodes.Clear();
                        _configurationNodes = availableConfigurationNodesList;
                    }
                }
            }
        }

        XmlSchema IXmlSerializable.GetSchema() {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader) {
            OnReadXml(reader);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer) {
            OnWriteXml(writer);
        }

        /// <summary>
        /// Performs the actual deserialization of the item's XML.
        /// </summary>
        /// <param name="reader">The source <see cref="XmlReader" />.</param>
        protected override void OnReadXml(XmlReader reader) {
            _configurationNodes.Clear();
            if (_configuration == null) {
                _readIds = new List<Guid>();
            }
            while (reader.Read()) {
                if (reader.Name == XML_CONFIGURATIONNODE) {
                    Guid id = reader.TryGetAttribute(ItemCriterion.XmlIdAttribute, Guid.Empty);
                    if (id != Guid.Empty) {
                        if (_configuration != null) {
                            IConfigurationNode node = id.Equals(_configuration.Id) ? _configuration : _configuration.FindFirst<IConfigurationNode>(c => c.Id.Equals(id));
                            if (node != null) {
                                _configurationNodes.Add(node);
                            }
                        }
                        else {
                            _readIds.Add(id);
                        }
                    }
                } else {
                    if (reader.Name == XML_CONFIGURATIONNODES && reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the actual serialization of the item to the specified <see cref="XmlWriter" />.
        /// </summary>
        /// <param name="writer">The target <see cref="XmlWriter" />.</param>
        protected override void OnWriteXml(XmlWriter writer) {
            writer.WriteStartElement(XML_CONFIGURATIONNODES);
            foreach (IConfigurationNode node in _configurationNodes) {
                writer.WriteStartElement(XML_CONFIGURATIONNODE);
                writer.WriteAttributeString(ItemCriterion.XmlIdAttribute, node.Id.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Defines a criterion that reflects the item filter criteria configuration for the definition of an item constraint.
    /// </summary>
    [Serializable]
    public class EventDefinitionsCriterion : ItemCriterion, IXmlSerializable {
        private const string XML_EVENTDEFINITIONS = "EventDefinitions";
        private const string XML_EVENTDEFINITION = "EventDefinition";
        private const string XML_ALLDEFINITIONS = "AllDefinitions";

        private List<ILantariaEventDefinition> m_eventDefinitions;

        /// <summary>
        /// Gets or sets a value indicating whether all event definitions should be filtered.
        /// </summary>
        /// <value>
        /// <c>true</c> if all definitions; otherwise, <c>false</c>.
        /// </value>
        public Boolean AllDefinitions { get; set; }

        /// <summary>
        /// Gets the event definitions.
        /// </summary>
        /// <value>
        /// The event definitions.
        /// </value>
        public ICollection<ILantariaEventDefinition> EventDefinitions {
            get { return m_eventDefinitions; }
        }

        private LantariaConfiguration m_configuration;
        private List<Guid> m_readIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventDefinitionsCriterion" /> class.
        /// </summary>
        public EventDefinitionsCriterion() {
            AllDefinitions = true;
            m_eventDefinitions = new List<ILantariaEventDefinition>();
        }

        /// <summary>
        /// Sets the LANTARIA configuration that is currently being edited.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public void SetConfiguration(LantariaConfiguration configuration) {
            m_configuration = configuration;
            if (m_configuration != null) {
                if (m_readIds != null) {
                    m_eventDefinitions.Clear();
                    foreach (Guid id in m_readIds) {
                        ILantariaEventEntity eventEntity = m_configuration.FindFirstEventEntity<ILantariaEventEntity>(e => e.DefinitionId.Equals(id));
                        if (eventEntity != null) {
                            m_eventDefinitions.Add(eventEntity.Definition);
                        }
                    }
                    m_readIds = null;
                }
                else {
                    List<ILantariaEventDefinition> availableDefinitionsList =
                                       configuration.GetEventEntities()
                                          .Where(ee => m_eventDefinitions.Any(ed => ed.Id == ee.Definition.Id))
                                          .Select(ee => ee.Definition)
                                          .ToList();
                    m_eventDefinitions.Clear();
                    m_eventDefinitions = availableDefinitionsList;
                }
            }
        }

        XmlSchema IXmlSerializable.GetSchema() {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader) {
            OnReadXml(reader);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer) {
            OnWriteXml(writer);
        }

        /// <summary>
        /// Performs the actual deserialization of the item's XML.
        /// </summary>
        /// <param name="reader">The source <see cref="XmlReader" />.</param>
        protected override void OnReadXml(XmlReader reader) {
            m_eventDefinitions.Clear();
            if (m_configuration == null) {
                m_readIds = new List<Guid>();
            }
            while (reader.Read()) {
                if (reader.Name == XML_EVENTDEFINITIONS && reader.NodeType == XmlNodeType.Element && reader.GetAttribute(XML_ALLDEFINITIONS) != null) {
                    AllDefinitions = reader.TryGetAttribute(XML_ALLDEFINITIONS, false);
                }
                if (reader.Name == XML_EVENTDEFINITION) {
                    Guid id = new Guid(reader.TryGetAttribute(XmlIdAttribute, String.Empty));
                    if (m_configuration != null) {
                        ILantariaEventEntity eventEntity = m_configuration.FindFirstEventEntity<ILantariaEventEntity>(e => e.DefinitionId.Equals(id));
                        if (eventEntity != null) {
                            m_eventDefinitions.Add(eventEntity.Definition);
                        }
                    }
                    else {
                        m_readIds.Add(id);
                    }
                } else {
                    if (reader.Name == XML_EVENTDEFINITIONS && reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the actual serialization of the item to the specified <see cref="XmlWriter" />.
        /// </summary>
        /// <param name="writer">The target <see cref="XmlWriter" />.</param>
        protected override void OnWriteXml(XmlWriter writer) {
            writer.WriteStartElement(XML_EVENTDEFINITIONS);
            writer.WriteAttributeString(XML_ALLDEFINITIONS, AllDefinitions.ToString().ToLower());
            writer.WriteEndElement();

            writer.WriteStartElement(XML_EVENTDEFINITIONS);
            foreach (ILantariaEventDefinition eventDefinition in m_eventDefinitions) {
                writer.WriteStartElement(XML_EVENTDEFINITION);
                writer.WriteAttributeString(XmlIdAttribute, eventDefinition.Id.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
