/*
 * Stores layout settings and round-trips them through XML by implementing IXmlSerializable. Under
 * NavBar names it keeps a width and five expanded flags. Under ProcessingBlocks names it keeps
 * column widths and indexes, a flags-column visibility switch and three expanded flags. WriteXml
 * emits an XtranModuleDocument element carrying the NavBar attributes, with a ProcessingBlocks
 * element nested inside it carrying the rest. ReadXml scans the following elements for those two
 * names and copies back each attribute it finds, while a missing, empty or unparsable attribute
 * leaves the property at the value it already held. Setters are private, so values come only from
 * the constructors or from ReadXml.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Documents;

public class XtranModuleDocumentLayout : IXmlSerializable
{
    /// <summary>
    /// Element and attribute names shared by ReadXml and WriteXml; renaming one means XML already
    /// written under the old name is no longer recognised, and the matching property keeps its
    /// prior value on reload.
    /// </summary>
    private const string XTRAN_MODULE_DOCUMENT_ELEMENT_NAME = "XtranModuleDocument";
    private const string NAV_BAR_CONTROL_STATUS_COMMANDS_WIDTH_ATTRIBUTE_NAME = "NavBarControlStatusCommandsWidth";
    private const string NAV_BAR_CONTROL_STATUS_COMMANDS_EXPANDED_ATTRIBUTE_NAME = "NavBarControlStatusCommandsExpanded";
    private const string NAV_BAR_GROUP_DSI_STATUS_EXPANDED_ATTRIBUTE_NAME = "NavBarGroupDsiStatusExpanded";
    private const string NAV_BAR_GROUP_LOGICAL_FUNCTIONS_EXPANDED_ATTRIBUTE_NAME = "NavBarGroupLogicalFunctionsExpanded";
    private const string NAV_BAR_GROUP_RELAYS_STATUS_EXPANDED_ATTRIBUTE_NAME = "NavBarGroupRelaysStatusExpanded";
    private const string NAV_BAR_GROUP_DSI_COMMANDS_EXPANDED_ATTRIBUTE_NAME = "NavBarGroupDsiCommandsExpanded";
    /// <summary>
    /// Name of the element that WriteXml nests inside XTRAN_MODULE_DOCUMENT_ELEMENT_NAME and that
    /// ReadXml matches on its own, wherever it appears after the reader's starting node.
    /// </summary>
    private const string PROCESSINGBLOCKS_ELEMENT_NAME = "ProcessingBlocks";
    /// <summary>
    /// These lack the ATTRIBUTE_NAME suffix of the constants above but are used the same way, as
    /// attribute names on the ProcessingBlocks element.
    /// </summary>
    private const string PROCESSINGBLOCKS_NAME_COLUMN_WIDTH = "NameColumnWidth";
    private const string PROCESSINGBLOCKS_NAME_COLUMN_INDEX = "NameColumnIndex";
    private const string PROCESSINGBLOCKS_VALUE_COLUMN_WIDTH = "ValueColumnWidth";
    private const string PROCESSINGBLOCKS_VALUE_COLUMN_INDEX = "ValueColumnIndex";
    private const string PROCESSINGBLOCKS_ALARM_COLUMN_WIDTH = "AlarmColumnWidth";
    private const string PROCESSINGBLOCKS_ALARM_COLUMN_INDEX = "AlarmColumnIndex";
    private const string PROCESSINGBLOCKS_STATUS_COLUMN_WIDTH = "StatusColumnWidth";
    private const string PROCESSINGBLOCKS_STATUS_COLUMN_INDEX = "StatusColumnIndex";
    /// <summary>
    /// The only ProcessingBlocks entry parsed with Boolean.Parse apart from the three expanded
    /// flags; its neighbours go through Int32.Parse.
    /// </summary>
    private const string PROCESSINGBLOCKS_FLAGS_COLUMN_VISIBLE = "FlagsColumnVisible";
    private const string PROCESSINGBLOCKS_FLAGS_COLUMN_INDEX = "FlagsColumnIndex";
    /// <summary>
    /// These three expanded flags are the only settings whose starting value is true, set by the
    /// parameterless constructor.
    /// </summary>
    private const string PROCESSINGBLOCKS_TACHO_INPUT_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME = "TachoInputProcessingBlockControlExpanded";
    private const string PROCESSINGBLOCKS_DYNAMIC_INPUT_1_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME = "DynamicInput1ProcessingBlockControlExpanded";
    private const string PROCESSINGBLOCKS_DYNAMIC_INPUT_2_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME = "DynamicInput2ProcessingBlockControlExpanded";

    /// <summary>
    /// One static logger for all instances; ReadXml uses it to record each attribute that fails to
    /// parse, passing the exception and the attribute name.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XtranModuleDocumentLayout));

    /// <summary>
    /// Every property has a private setter, so after construction only ReadXml can change it.
    /// </summary>
    public int NavBarControlStatusCommandsWidth { get; private set; }
    public Boolean NavBarControlStatusCommandsExpanded { get; private set; }
    public Boolean NavBarGroupDsiStatusExpanded { get; private set; }
    public Boolean NavBarGroupLogicalFunctionsExpanded { get; private set; }
    public Boolean NavBarGroupRelaysStatusExpanded { get; private set; }
    public Boolean NavBarGroupDsiCommandsExpanded { get; private set; }
    /// <summary>
    /// Width and index pairs for four columns, stored as plain integers; no range is checked, so
    /// negative or duplicate indexes pass through ReadXml and WriteXml unchanged.
    /// </summary>
    public int ProcessingBlocksNameColumnWidth { get; private set; }
    public int ProcessingBlocksNameColumnIndex { get; private set; }
    public int ProcessingBlocksValueColumnWidth { get; private set; }
    public int ProcessingBlocksValueColumnIndex { get; private set; }
    public int ProcessingBlocksAlarmColumnWidth { get; private set; }
    public int ProcessingBlocksAlarmColumnIndex { get; private set; }
    public int ProcessingBlocksStatusColumnWidth { get; private set; }
    public int ProcessingBlocksStatusColumnIndex { get; private set; }
    public Boolean ProcessingBlocksFlagsColumnVisible { get; private set; }
    public int ProcessingBlocksFlagsColumnIndex { get; private set; }
    public Boolean ProcessingBlocksTachoInputProcessingBlockControlExpanded { get; private set; }
    public Boolean ProcessingBlocksDynamicInput1ProcessingBlockControlExpanded { get; private set; }
    public Boolean ProcessingBlocksDynamicInput2ProcessingBlockControlExpanded { get; private set; }

    /// <summary>
    /// Leaves every width and index at 0 and every flag at false except the three ProcessingBlocks
    /// expanded flags, which start true; ReadXml then overwrites only values whose attributes are
    /// present and parse.
    /// </summary>
    protected XtranModuleDocumentLayout()
    {
        ProcessingBlocksTachoInputProcessingBlockControlExpanded = true;
        ProcessingBlocksDynamicInput1ProcessingBlockControlExpanded = true;
        ProcessingBlocksDynamicInput2ProcessingBlockControlExpanded = true;
    }

    /// <summary>
    /// Sets all nineteen settings from its arguments without chaining to the parameterless
    /// constructor, so the three ProcessingBlocks expanded flags take exactly the values passed
    /// rather than the default true.
    /// </summary>
    internal XtranModuleDocumentLayout(int navBarControlStatusCommandsWidth,
                                       Boolean navBarControlStatusCommandsExpanded,
                                       Boolean navBarGroupDsiStatusExpanded,
                                       Boolean navBarGroupLogicalFunctionsExpanded,
                                       Boolean navBarGroupRelaysStatusExpanded,
                                       Boolean navBarGroupDsiCommandsExpanded,
                                       int processingBlocksNameColumnWidth,
                                       int processingBlocksNameColumnIndex,
                                       int processingBlocksValueColumnWidth,
                                       int processingBlocksValueColumnIndex,
                                       int processingBlocksAlarmColumnWidth,
                                       int processingBlocksAlarmColumnIndex,
                                       int processingBlocksStatusColumnWidth,
                                       int processingBlocksStatusColumnIndex,
                                       Boolean processingBlocksFlagsColumnVisible,
                                       int processingBlocksFlagsColumnIndex,
                                       Boolean processingBlocksTachoInputProcessingBlockControlExpanded,
                                       Boolean processingBlocksDynamicInput1ProcessingBlockControlExpanded,
                                       Boolean processingBlocksDynamicInput2ProcessingBlockControlExpanded)
    {
        NavBarControlStatusCommandsWidth = navBarControlStatusCommandsWidth;
        NavBarControlStatusCommandsExpanded = navBarControlStatusCommandsExpanded;
        NavBarGroupDsiStatusExpanded = navBarGroupDsiStatusExpanded;
        NavBarGroupLogicalFunctionsExpanded = navBarGroupLogicalFunctionsExpanded;
        NavBarGroupRelaysStatusExpanded = navBarGroupRelaysStatusExpanded;
        NavBarGroupDsiCommandsExpanded = navBarGroupDsiCommandsExpanded;
        ProcessingBlocksNameColumnWidth = processingBlocksNameColumnWidth;
        ProcessingBlocksNameColumnIndex = processingBlocksNameColumnIndex;
        ProcessingBlocksValueColumnWidth = processingBlocksValueColumnWidth;
        ProcessingBlocksValueColumnIndex = processingBlocksValueColumnIndex;
        ProcessingBlocksAlarmColumnWidth = processingBlocksAlarmColumnWidth;
        ProcessingBlocksAlarmColumnIndex = processingBlocksAlarmColumnIndex;
        ProcessingBlocksStatusColumnWidth = processingBlocksStatusColumnWidth;
        ProcessingBlocksStatusColumnIndex = processingBlocksStatusColumnIndex;
        ProcessingBlocksFlagsColumnVisible = processingBlocksFlagsColumnVisible;
        ProcessingBlocksFlagsColumnIndex = processingBlocksFlagsColumnIndex;
        ProcessingBlocksTachoInputProcessingBlockControlExpanded = processingBlocksTachoInputProcessingBlockControlExpanded;
        ProcessingBlocksDynamicInput1ProcessingBlockControlExpanded = processingBlocksDynamicInput1ProcessingBlockControlExpanded;
        ProcessingBlocksDynamicInput2ProcessingBlockControlExpanded = processingBlocksDynamicInput2ProcessingBlockControlExpanded;
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so the ProcessingBlocks expanded flags are
    /// true and every ProcessingBlocks width, index and the flags-column visibility are 0 or false;
    /// only the six NavBar settings come from the arguments. Example: arguments (200, true, false,
    /// false, false, false) give NavBarControlStatusCommandsWidth 200,
    /// ProcessingBlocksNameColumnWidth 0 and
    /// ProcessingBlocksTachoInputProcessingBlockControlExpanded true.
    /// </summary>
    internal XtranModuleDocumentLayout(int navBarControlStatusCommandsWidth,
                                       Boolean navBarControlStatusCommandsExpanded,
                                       Boolean navBarGroupDsiStatusExpanded,
                                       Boolean navBarGroupLogicalFunctionsExpanded,
                                       Boolean navBarGroupRelaysStatusExpanded,
                                       Boolean navBarGroupDsiCommandsExpanded) : this()
    {
        NavBarControlStatusCommandsWidth = navBarControlStatusCommandsWidth;
        NavBarControlStatusCommandsExpanded = navBarControlStatusCommandsExpanded;
        NavBarGroupDsiStatusExpanded = navBarGroupDsiStatusExpanded;
        NavBarGroupLogicalFunctionsExpanded = navBarGroupLogicalFunctionsExpanded;
        NavBarGroupRelaysStatusExpanded = navBarGroupRelaysStatusExpanded;
        NavBarGroupDsiCommandsExpanded = navBarGroupDsiCommandsExpanded;
    }

    /// <summary>
    /// No schema is supplied; returning null is the usual answer for IXmlSerializable.
    /// </summary>
    public XmlSchema GetSchema() => null;

    /// <summary>
    /// Loops until Read returns false, consuming the rest of the stream, so every later element
    /// named XtranModuleDocument or ProcessingBlocks is applied; if a name occurs twice, the
    /// attributes of the later one win. The first Read moves past the node the reader sits on, so
    /// that node's own attributes are never examined.
    /// </summary>
    public void ReadXml(XmlReader reader)
    {
        while (reader.Read())
        {
            // Text, whitespace, comments and end tags are skipped; only element nodes carry the
            // attributes looked up below.
            if (reader.NodeType != XmlNodeType.Element)
                continue;

            // Matching uses LocalName, so a namespace prefix on the element makes no difference;
            // any other element name falls through the switch and is ignored, though its children
            // are still visited by later Read calls.
            switch (reader.LocalName)
            {
                // Restores the six NavBar settings; each attribute is handled on its own, so one
                // bad value does not stop the others from loading.
                case XTRAN_MODULE_DOCUMENT_ELEMENT_NAME:
                    {
                        // GetAttribute returns null when the attribute is absent; together with
                        // the IsNullOrEmpty test this keeps the current value for both a missing
                        // and an empty attribute.
                        var navBarControlStatusCommandsExpandedAttrib = reader.GetAttribute(NAV_BAR_CONTROL_STATUS_COMMANDS_EXPANDED_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(navBarControlStatusCommandsExpandedAttrib))
                        {
                            try
                            {
                                // Boolean.Parse accepts "True" or "False" in any letter case, with
                                // surrounding whitespace; anything else, such as "1" or "yes",
                                // throws FormatException.
                                NavBarControlStatusCommandsExpanded = Boolean.Parse(navBarControlStatusCommandsExpandedAttrib);
                            }
                            catch (FormatException ex)
                            {
                                // The failure is logged and swallowed, so the property keeps its
                                // earlier value and reading continues with the next attribute.
                                _logger.Error(ex, NAV_BAR_CONTROL_STATUS_COMMANDS_EXPANDED_ATTRIBUTE_NAME);
                            }
                        }

                        // The width goes through Int32.Parse, unlike the five flags of this
                        // element, so "250" loads as 250 while "wide" is logged and the previous
                        // width kept.
                        var navBarControlStatusCommandsWidthAttrib = reader.GetAttribute(NAV_BAR_CONTROL_STATUS_COMMANDS_WIDTH_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(navBarControlStatusCommandsWidthAttrib))
                        {
                            try
                            {
                                // Int32.Parse uses the current culture; text such as "abc" throws
                                // FormatException, handled below, while a value outside the Int32
                                // range such as "3000000000" throws OverflowException, which this
                                // catch does not handle, so it leaves ReadXml.
                                NavBarControlStatusCommandsWidth = Int32.Parse(navBarControlStatusCommandsWidthAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, NAV_BAR_CONTROL_STATUS_COMMANDS_WIDTH_ATTRIBUTE_NAME);
                            }
                        }

                        var navBarGroupDsiStatusExpandedAttrib = reader.GetAttribute(NAV_BAR_GROUP_DSI_STATUS_EXPANDED_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(navBarGroupDsiStatusExpandedAttrib))
                        {
                            try
                            {
                                NavBarGroupDsiStatusExpanded = Boolean.Parse(navBarGroupDsiStatusExpandedAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, NAV_BAR_GROUP_DSI_STATUS_EXPANDED_ATTRIBUTE_NAME);
                            }
                        }

                        var navBarGroupLogicalFunctionsExpandedAttrib = reader.GetAttribute(NAV_BAR_GROUP_LOGICAL_FUNCTIONS_EXPANDED_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(navBarGroupLogicalFunctionsExpandedAttrib))
                        {
                            try
                            {
                                NavBarGroupLogicalFunctionsExpanded = Boolean.Parse(navBarGroupLogicalFunctionsExpandedAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, NAV_BAR_GROUP_LOGICAL_FUNCTIONS_EXPANDED_ATTRIBUTE_NAME);
                            }
                        }

                        var navBarGroupRelaysStatusExpandedAttrib = reader.GetAttribute(NAV_BAR_GROUP_RELAYS_STATUS_EXPANDED_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(navBarGroupRelaysStatusExpandedAttrib))
                        {
                            try
                            {
                                NavBarGroupRelaysStatusExpanded = Boolean.Parse(navBarGroupRelaysStatusExpandedAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, NAV_BAR_GROUP_RELAYS_STATUS_EXPANDED_ATTRIBUTE_NAME);
                            }
                        }

                        var navBarGroupDsiCommandsExpandedAttrib = reader.GetAttribute(NAV_BAR_GROUP_DSI_COMMANDS_EXPANDED_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(navBarGroupDsiCommandsExpandedAttrib))
                        {
                            try
                            {
                                NavBarGroupDsiCommandsExpanded = Boolean.Parse(navBarGroupDsiCommandsExpandedAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, NAV_BAR_GROUP_DSI_COMMANDS_EXPANDED_ATTRIBUTE_NAME);
                            }
                        }
                    }
                    // The break ends only the switch; the while loop goes on to the next node.
                    break;
                // Matched independently of its parent, so it is read whether or not it sits inside
                // XtranModuleDocument; because WriteXml nests it, it is normally the next element
                // reached after the parent's attributes are read.
                case PROCESSINGBLOCKS_ELEMENT_NAME:
                    {
                        // Same per-attribute pattern as above: absent or empty keeps the value, a
                        // FormatException is logged under the attribute name and the value kept.
                        var processingBlocksNameColumnWidthAttrib = reader.GetAttribute(PROCESSINGBLOCKS_NAME_COLUMN_WIDTH);
                        if (!String.IsNullOrEmpty(processingBlocksNameColumnWidthAttrib))
                        {
                            try
                            {
                                ProcessingBlocksNameColumnWidth = Int32.Parse(processingBlocksNameColumnWidthAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_NAME_COLUMN_WIDTH);
                            }
                        }

                        var processingBlocksNameColumnIndexAttrib = reader.GetAttribute(PROCESSINGBLOCKS_NAME_COLUMN_INDEX);
                        if (!String.IsNullOrEmpty(processingBlocksNameColumnIndexAttrib))
                        {
                            try
                            {
                                ProcessingBlocksNameColumnIndex = Int32.Parse(processingBlocksNameColumnIndexAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_NAME_COLUMN_INDEX);
                            }
                        }

                        var processingBlocksValueColumnWidthAttrib = reader.GetAttribute(PROCESSINGBLOCKS_VALUE_COLUMN_WIDTH);
                        if (!String.IsNullOrEmpty(processingBlocksValueColumnWidthAttrib))
                        {
                            try
                            {
                                ProcessingBlocksValueColumnWidth = Int32.Parse(processingBlocksValueColumnWidthAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_VALUE_COLUMN_WIDTH);
                            }
                        }

                        var processingBlocksValueColumnIndexAttrib = reader.GetAttribute(PROCESSINGBLOCKS_VALUE_COLUMN_INDEX);
                        if (!String.IsNullOrEmpty(processingBlocksValueColumnIndexAttrib))
                        {
                            try
                            {
                                ProcessingBlocksValueColumnIndex = Int32.Parse(processingBlocksValueColumnIndexAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_VALUE_COLUMN_INDEX);
                            }
                        }

                        var processingBlocksAlarmColumnWidthAttrib = reader.GetAttribute(PROCESSINGBLOCKS_ALARM_COLUMN_WIDTH);
                        if (!String.IsNullOrEmpty(processingBlocksAlarmColumnWidthAttrib))
                        {
                            try
                            {
                                ProcessingBlocksAlarmColumnWidth = Int32.Parse(processingBlocksAlarmColumnWidthAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_ALARM_COLUMN_WIDTH);
                            }
                        }

                        var processingBlocksAlarmColumnIndexAttrib = reader.GetAttribute(PROCESSINGBLOCKS_ALARM_COLUMN_INDEX);
                        if (!String.IsNullOrEmpty(processingBlocksAlarmColumnIndexAttrib))
                        {
                            try
                            {
                                ProcessingBlocksAlarmColumnIndex = Int32.Parse(processingBlocksAlarmColumnIndexAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_ALARM_COLUMN_INDEX);
                            }
                        }

                        var processingBlocksStatusColumnWidthAttrib = reader.GetAttribute(PROCESSINGBLOCKS_STATUS_COLUMN_WIDTH);
                        if (!String.IsNullOrEmpty(processingBlocksStatusColumnWidthAttrib))
                        {
                            try
                            {
                                ProcessingBlocksStatusColumnWidth = Int32.Parse(processingBlocksStatusColumnWidthAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_STATUS_COLUMN_WIDTH);
                            }
                        }

                        var processingBlocksStatusColumnIndexAttrib = reader.GetAttribute(PROCESSINGBLOCKS_STATUS_COLUMN_INDEX);
                        if (!String.IsNullOrEmpty(processingBlocksStatusColumnIndexAttrib))
                        {
                            try
                            {
                                ProcessingBlocksStatusColumnIndex = Int32.Parse(processingBlocksStatusColumnIndexAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_STATUS_COLUMN_INDEX);
                            }
                        }

                        var processingBlocksFlagColumnVisibleAttrib = reader.GetAttribute(PROCESSINGBLOCKS_FLAGS_COLUMN_VISIBLE);
                        if (!String.IsNullOrEmpty(processingBlocksFlagColumnVisibleAttrib))
                        {
                            try
                            {
                                // If this attribute is missing, the flags column stays hidden on
                                // an instance made by the parameterless or six-argument
                                // constructor, since both leave it false.
                                ProcessingBlocksFlagsColumnVisible = Boolean.Parse(processingBlocksFlagColumnVisibleAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_FLAGS_COLUMN_VISIBLE);
                            }
                        }

                        var processingBlocksFlagColumnIndexAttrib = reader.GetAttribute(PROCESSINGBLOCKS_FLAGS_COLUMN_INDEX);
                        if (!String.IsNullOrEmpty(processingBlocksFlagColumnIndexAttrib))
                        {
                            try
                            {
                                ProcessingBlocksFlagsColumnIndex = Int32.Parse(processingBlocksFlagColumnIndexAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_FLAGS_COLUMN_INDEX);
                            }
                        }

                        // When these three attributes are absent, the flags stay true on an
                        // instance made by the parameterless or six-argument constructor, unlike
                        // every other boolean here, which stays false.
                        var processingBlocksTachoInputProcessingBlockControlExpandedAttrib = reader.GetAttribute(PROCESSINGBLOCKS_TACHO_INPUT_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(processingBlocksTachoInputProcessingBlockControlExpandedAttrib))
                        {
                            try
                            {
                                ProcessingBlocksTachoInputProcessingBlockControlExpanded = Boolean.Parse(processingBlocksTachoInputProcessingBlockControlExpandedAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_TACHO_INPUT_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME);
                            }
                        }

                        var processingBlocksDynamicInput1ProcessingBlockControlExpandedAttrib = reader.GetAttribute(PROCESSINGBLOCKS_DYNAMIC_INPUT_1_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(processingBlocksDynamicInput1ProcessingBlockControlExpandedAttrib))
                        {
                            try
                            {
                                ProcessingBlocksDynamicInput1ProcessingBlockControlExpanded = Boolean.Parse(processingBlocksDynamicInput1ProcessingBlockControlExpandedAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_DYNAMIC_INPUT_1_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME);
                            }
                        }

                        var processingBlocksDynamicInput2ProcessingBlockControlExpandedAttrib = reader.GetAttribute(PROCESSINGBLOCKS_DYNAMIC_INPUT_2_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME);
                        if (!String.IsNullOrEmpty(processingBlocksDynamicInput2ProcessingBlockControlExpandedAttrib))
                        {
                            try
                            {
                                ProcessingBlocksDynamicInput2ProcessingBlockControlExpanded = Boolean.Parse(processingBlocksDynamicInput2ProcessingBlockControlExpandedAttrib);
                            }
                            catch (FormatException ex)
                            {
                                _logger.Error(ex, PROCESSINGBLOCKS_DYNAMIC_INPUT_2_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME);
                            }
                        }
                    }
                    // After this break the loop continues, so attributes from a later
                    // ProcessingBlocks element would overwrite the ones just read.
                    break;
            }
        }
    }

    /// <summary>
    /// Writes exactly two elements, the second nested in the first, with every setting as an
    /// attribute; nothing is conditional, so all nineteen settings appear on every save.
    /// </summary>
    public void WriteXml(XmlWriter writer)
    {
        // The writer must be positioned where an element may start; when XmlSerializer drives
        // this, it has already opened the wrapper element for the type, so XtranModuleDocument
        // becomes a child of it.
        writer.WriteStartElement(XTRAN_MODULE_DOCUMENT_ELEMENT_NAME);
        // These calls pass bool and int values rather than strings; ReadXml parses them back with
        // Boolean.Parse and Int32.Parse, so the text produced for each must stay in a form those
        // accept, or the setting is logged and left at its prior value on reload.
        writer.WriteAttributeString(NAV_BAR_CONTROL_STATUS_COMMANDS_EXPANDED_ATTRIBUTE_NAME, NavBarControlStatusCommandsExpanded);
        // Attribute order here (expanded before width) differs from the constant order but has no
        // effect, since ReadXml looks each attribute up by name.
        writer.WriteAttributeString(NAV_BAR_CONTROL_STATUS_COMMANDS_WIDTH_ATTRIBUTE_NAME, NavBarControlStatusCommandsWidth);
        writer.WriteAttributeString(NAV_BAR_GROUP_DSI_STATUS_EXPANDED_ATTRIBUTE_NAME, NavBarGroupDsiStatusExpanded);
        writer.WriteAttributeString(NAV_BAR_GROUP_LOGICAL_FUNCTIONS_EXPANDED_ATTRIBUTE_NAME, NavBarGroupLogicalFunctionsExpanded);
        writer.WriteAttributeString(NAV_BAR_GROUP_RELAYS_STATUS_EXPANDED_ATTRIBUTE_NAME, NavBarGroupRelaysStatusExpanded);
        writer.WriteAttributeString(NAV_BAR_GROUP_DSI_COMMANDS_EXPANDED_ATTRIBUTE_NAME, NavBarGroupDsiCommandsExpanded);
        // Opened before the outer element is closed, so ProcessingBlocks becomes a child of
        // XtranModuleDocument; every attribute of XtranModuleDocument has to be written before
        // this call.
        writer.WriteStartElement(PROCESSINGBLOCKS_ELEMENT_NAME);
        writer.WriteAttributeString(PROCESSINGBLOCKS_NAME_COLUMN_WIDTH, ProcessingBlocksNameColumnWidth);
        writer.WriteAttributeString(PROCESSINGBLOCKS_NAME_COLUMN_INDEX, ProcessingBlocksNameColumnIndex);
        writer.WriteAttributeString(PROCESSINGBLOCKS_VALUE_COLUMN_WIDTH, ProcessingBlocksValueColumnWidth);
        writer.WriteAttributeString(PROCESSINGBLOCKS_VALUE_COLUMN_INDEX, ProcessingBlocksValueColumnIndex);
        writer.WriteAttributeString(PROCESSINGBLOCKS_ALARM_COLUMN_WIDTH, ProcessingBlocksAlarmColumnWidth);
        writer.WriteAttributeString(PROCESSINGBLOCKS_ALARM_COLUMN_INDEX, ProcessingBlocksAlarmColumnIndex);
        writer.WriteAttributeString(PROCESSINGBLOCKS_STATUS_COLUMN_WIDTH, ProcessingBlocksStatusColumnWidth);
        writer.WriteAttributeString(PROCESSINGBLOCKS_STATUS_COLUMN_INDEX, ProcessingBlocksStatusColumnIndex);
        // Written as a bool like the expanded flags that follow; the other ProcessingBlocks
        // entries before it are all integers.
        writer.WriteAttributeString(PROCESSINGBLOCKS_FLAGS_COLUMN_VISIBLE, ProcessingBlocksFlagsColumnVisible);
        writer.WriteAttributeString(PROCESSINGBLOCKS_FLAGS_COLUMN_INDEX, ProcessingBlocksFlagsColumnIndex);
        writer.WriteAttributeString(PROCESSINGBLOCKS_TACHO_INPUT_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME, ProcessingBlocksTachoInputProcessingBlockControlExpanded);
        writer.WriteAttributeString(PROCESSINGBLOCKS_DYNAMIC_INPUT_1_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME, ProcessingBlocksDynamicInput1ProcessingBlockControlExpanded);
        writer.WriteAttributeString(PROCESSINGBLOCKS_DYNAMIC_INPUT_2_PROCESSING_BLOCK_CONTROL_EXPANDED_ATTRIBUTE_NAME, ProcessingBlocksDynamicInput2ProcessingBlockControlExpanded);
        // Closes ProcessingBlocks; the next call closes XtranModuleDocument, and the two must stay
        // paired with the two WriteStartElement calls or the output is not well-formed.
        writer.WriteEndElement();
        // Leaves the writer back at the level it was given, so the caller can close its own
        // enclosing element.
        writer.WriteEndElement();
    }
}
