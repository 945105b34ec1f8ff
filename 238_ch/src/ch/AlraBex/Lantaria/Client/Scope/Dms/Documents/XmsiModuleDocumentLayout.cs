/*
 * Holds the saved width of one nav bar control and the expanded or collapsed state of several nav
 * bar groups, and converts them to and from XML attributes on a single XmsiModuleDocument element.
 * There are two ways to build an instance: the internal constructor fills all six values at once,
 * or the protected parameterless constructor starts from int and bool defaults and ReadXml then
 * overwrites them. ReadXml and WriteXml use the same name constants, so an element written by
 * WriteXml reads back into the same properties. A missing or unparseable attribute leaves its
 * property at the value it already had.
 */
using ch.AlraBex.Lantaria;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Documents
{
    /// <summary>
    /// Represents the layout of the XMSI module document.
    /// </summary>
    public class XmsiModuleDocumentLayout : IXmlSerializable
    {
        /// <summary>
        /// Shared by all instances; ReadXml uses it only to report attribute values that fail to
        /// parse, after which reading carries on.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(XmsiModuleDocumentLayout).FullName);

        /// <summary>
        /// ReadXml matches elements against this name and WriteXml writes it as the element name,
        /// so both must use this same constant.
        /// </summary>
        private const string XMSI_MODULE_DOCUMENT_ELEMENT_NAME = "XmsiModuleDocument";
        /// <summary>
        /// Each attribute constant names one property; renaming one changes the XML format, and
        /// layouts saved under the old name would then load with default values.
        /// </summary>
        private const string NAV_BAR_CONTROL_STATUS_COMMANDS_WIDTH_ATTRIBUTE_NAME = "NavBarControlStatusCommandsWidth";
        private const string NAV_BAR_CONTROL_STATUS_COMMANDS_EXPANDED_ATTRIBUTE_NAME = "NavBarControlStatusCommandsExpanded";
        private const string NAV_BAR_GROUP_DSI_STATUS_EXPANDED_ATTRIBUTE_NAME = "NavBarGroupDsiStatusExpanded";
        private const string NAV_BAR_GROUP_LOGICAL_FUNCTIONS_EXPANDED_ATTRIBUTE_NAME = "NavBarGroupLogicalFunctionsExpanded";
        private const string NAV_BAR_GROUP_RELAYS_STATUS_EXPANDED_ATTRIBUTE_NAME = "NavBarGroupRelaysStatusExpanded";
        private const string NAV_BAR_GROUP_DSI_COMMANDS_EXPANDED_ATTRIBUTE_NAME = "NavBarGroupDsiCommandsExpanded";

        #region Properties

        /// <summary>
        /// The setters are private, so values change only through the constructors or ReadXml.
        /// </summary>
        public int NavBarControlStatusCommandsWidth { get; private set; }
        public bool NavBarControlStatusCommandsExpanded { get; private set; }
        public bool NavBarGroupDsiStatusExpanded { get; private set; }
        public bool NavBarGroupLogicalFunctionsExpanded { get; private set; }
        public bool NavBarGroupRelaysStatusExpanded { get; private set; }
        public bool NavBarGroupDsiCommandsExpanded { get; private set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Protected constructor for the serialization.
        /// </summary>
        protected XmsiModuleDocumentLayout()
        {
        }

        /// <summary>
        /// Creates a new instance of class <see cref="XmsiModuleDocumentLayout"/>.
        /// </summary>
        internal XmsiModuleDocumentLayout(
            int navBarControlStatusCommandsWidth,
            bool navBarControlStatusCommandsExpanded,
            bool navBarGroupDsiStatusExpanded,
            bool navBarGroupLogicalFunctionsExpanded,
            bool navBarGroupRelaysStatusExpanded,
            bool navBarGroupDsiCommandsExpanded)
        {
            // Every value is copied unchanged; the width is not range-checked here.
            this.NavBarControlStatusCommandsWidth = navBarControlStatusCommandsWidth;
            this.NavBarControlStatusCommandsExpanded = navBarControlStatusCommandsExpanded;
            this.NavBarGroupDsiStatusExpanded = navBarGroupDsiStatusExpanded;
            this.NavBarGroupLogicalFunctionsExpanded = navBarGroupLogicalFunctionsExpanded;
            this.NavBarGroupRelaysStatusExpanded = navBarGroupRelaysStatusExpanded;
            this.NavBarGroupDsiCommandsExpanded = navBarGroupDsiCommandsExpanded;
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Not used. Is here to satisfy the <see cref="IXmlSerializable"/> interface requirements.
        /// </summary>
        public XmlSchema GetSchema()
        {
            // Returning null means no schema is supplied to the serializer.
            return (null);
        }

        /// <summary>
        /// Reads the layout information from the XML format.
        /// </summary>
        /// <param name="reader">The XML format to be read. Cannot be null.</param>
        /// <example>
        /// Here is an example of a valid XML format:
        /// <code>
        /// <![CDATA[
        /// <XmsiModuleDocument NavBarControlStatusCommandsExpanded="True"
        ///                     NavBarControlStatusCommandsWidth="200"
        ///                     NavBarGroupDsiStatusExpanded="False" 
        ///                     NavBarGroupLogicalFunctionsExpanded="True"
        ///                     NavBarGroupRelaysStatusExpanded="False" 
        ///                     NavBarGroupDsiCommandsExpanded="True" />
        /// ]]>
        /// </code>
        /// </example>
        public void ReadXml(XmlReader reader)
        {
            // The loop reads to the end of the reader instead of stopping after the first match,
            // so if several matching elements appear, the last one's attributes win.
            while (reader.Read())
            {
                // Matching is by local name at any depth, not at the reader's starting position.
                // This finds the element WriteXml writes even when a serializer has wrapped it in
                // an outer element.
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == XMSI_MODULE_DOCUMENT_ELEMENT_NAME)
                {
                    // GetAttribute returns null for an absent attribute; an absent or empty value
                    // skips parsing and leaves the current value, which is false on an instance
                    // from the parameterless constructor.
                    string navBarControlStatusCommandsExpanded = reader.GetAttribute(NAV_BAR_CONTROL_STATUS_COMMANDS_EXPANDED_ATTRIBUTE_NAME);

                    if (!String.IsNullOrEmpty(navBarControlStatusCommandsExpanded))
                    {
                        try
                        {
                            // Boolean.Parse accepts "True" or "False" in any letter case, as in
                            // the documented example; a value such as "yes" throws
                            // FormatException.
                            this.NavBarControlStatusCommandsExpanded = Boolean.Parse(navBarControlStatusCommandsExpanded);
                        }
                        catch (FormatException fe)
                        {
                            // The exception is logged and swallowed, so one bad attribute does not
                            // stop the remaining attributes from being read.
                            _logger.Error(fe, "Cannot parse the \"" + NAV_BAR_CONTROL_STATUS_COMMANDS_EXPANDED_ATTRIBUTE_NAME + "\" XML attribute. Will use a default value.");
                        }
                    }

                    // The width is read after the first flag, the same order WriteXml writes them,
                    // though attribute lookup by name does not depend on order.
                    string navBarControlStatusCommandsWidth = reader.GetAttribute(NAV_BAR_CONTROL_STATUS_COMMANDS_WIDTH_ATTRIBUTE_NAME);

                    if (!String.IsNullOrEmpty(navBarControlStatusCommandsWidth))
                    {
                        try
                        {
                            // For example, "200" gives 200; text such as "wide" throws
                            // FormatException, which is logged below, and the previous width (0 on
                            // a fresh instance) is kept.
                            this.NavBarControlStatusCommandsWidth = Int32.Parse(navBarControlStatusCommandsWidth);
                        }
                        catch (FormatException fe)
                        {
                            _logger.Error(fe, "Cannot parse the \"" + NAV_BAR_CONTROL_STATUS_COMMANDS_WIDTH_ATTRIBUTE_NAME + "\" XML attribute. Will use a default value.");
                        }
                    }

                    // Same pattern as above: skip if absent or empty, otherwise parse and keep the
                    // old value on a format error.
                    string navBarGroupDsiStatusExpanded = reader.GetAttribute(NAV_BAR_GROUP_DSI_STATUS_EXPANDED_ATTRIBUTE_NAME);

                    if (!String.IsNullOrEmpty(navBarGroupDsiStatusExpanded))
                    {
                        try
                        {
                            this.NavBarGroupDsiStatusExpanded = Boolean.Parse(navBarGroupDsiStatusExpanded);
                        }
                        catch (FormatException fe)
                        {
                            _logger.Error(fe, "Cannot parse the \"" + NAV_BAR_GROUP_DSI_STATUS_EXPANDED_ATTRIBUTE_NAME + "\" XML attribute. Will use a default value.");
                        }
                    }

                    // Each block assigns only its own property, so a failure here does not affect
                    // values already read in this pass.
                    string navBarGroupLogicalFunctionsExpanded = reader.GetAttribute(NAV_BAR_GROUP_LOGICAL_FUNCTIONS_EXPANDED_ATTRIBUTE_NAME);

                    if (!String.IsNullOrEmpty(navBarGroupLogicalFunctionsExpanded))
                    {
                        try
                        {
                            this.NavBarGroupLogicalFunctionsExpanded = Boolean.Parse(navBarGroupLogicalFunctionsExpanded);
                        }
                        catch (FormatException fe)
                        {
                            _logger.Error(fe, "Cannot parse the \"" + NAV_BAR_GROUP_LOGICAL_FUNCTIONS_EXPANDED_ATTRIBUTE_NAME + "\" XML attribute. Will use a default value.");
                        }
                    }

                    // Same pattern as the other flags: absent or empty means no change, and bad
                    // text is logged and skipped.
                    string navBarGroupRelaysStatusExpanded = reader.GetAttribute(NAV_BAR_GROUP_RELAYS_STATUS_EXPANDED_ATTRIBUTE_NAME);

                    if (!String.IsNullOrEmpty(navBarGroupRelaysStatusExpanded))
                    {
                        try
                        {
                            this.NavBarGroupRelaysStatusExpanded = Boolean.Parse(navBarGroupRelaysStatusExpanded);
                        }
                        catch (FormatException fe)
                        {
                            _logger.Error(fe, "Cannot parse the \"" + NAV_BAR_GROUP_RELAYS_STATUS_EXPANDED_ATTRIBUTE_NAME + "\" XML attribute. Will use a default value.");
                        }
                    }

                    // The last attribute read; after it the loop keeps scanning for further
                    // matching elements.
                    string navBarGroupDsiCommandsExpanded = reader.GetAttribute(NAV_BAR_GROUP_DSI_COMMANDS_EXPANDED_ATTRIBUTE_NAME);

                    if (!String.IsNullOrEmpty(navBarGroupDsiCommandsExpanded))
                    {
                        try
                        {
                            this.NavBarGroupDsiCommandsExpanded = Boolean.Parse(navBarGroupDsiCommandsExpanded);
                        }
                        catch (FormatException fe)
                        {
                            _logger.Error(fe, "Cannot parse the \"" + NAV_BAR_GROUP_DSI_COMMANDS_EXPANDED_ATTRIBUTE_NAME + "\" XML attribute. Will use a default value.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the layout in an XML format.
        /// </summary>
        /// <param name="writer">The XML writer for output. Cannot be null.</param>
        public void WriteXml(XmlWriter writer)
        {
            // The element is opened here, so whatever the caller already has open becomes its
            // parent; ReadXml searches by name and so still finds it.
            writer.WriteStartElement(XMSI_MODULE_DOCUMENT_ELEMENT_NAME);
            // The bool and int values are passed directly to WriteAttributeString, without a
            // conversion step in this method.
            writer.WriteAttributeString(NAV_BAR_CONTROL_STATUS_COMMANDS_EXPANDED_ATTRIBUTE_NAME, this.NavBarControlStatusCommandsExpanded);
            writer.WriteAttributeString(NAV_BAR_CONTROL_STATUS_COMMANDS_WIDTH_ATTRIBUTE_NAME, this.NavBarControlStatusCommandsWidth);
            writer.WriteAttributeString(NAV_BAR_GROUP_DSI_STATUS_EXPANDED_ATTRIBUTE_NAME, this.NavBarGroupDsiStatusExpanded);
            writer.WriteAttributeString(NAV_BAR_GROUP_LOGICAL_FUNCTIONS_EXPANDED_ATTRIBUTE_NAME, this.NavBarGroupLogicalFunctionsExpanded);
            writer.WriteAttributeString(NAV_BAR_GROUP_RELAYS_STATUS_EXPANDED_ATTRIBUTE_NAME, this.NavBarGroupRelaysStatusExpanded);
            writer.WriteAttributeString(NAV_BAR_GROUP_DSI_COMMANDS_EXPANDED_ATTRIBUTE_NAME, this.NavBarGroupDsiCommandsExpanded);
            // Closes the element opened above. Every attribute must be written before this call,
            // because attributes can only be added to an open start tag.
            writer.WriteEndElement();
        }
        #endregion Public methods
    }
}
