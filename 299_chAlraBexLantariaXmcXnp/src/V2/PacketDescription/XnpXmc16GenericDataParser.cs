/*
 * Reads values out of an XML generic packet description that is checked against an embedded Xmc16
 * XSD schema. Single values come from fixed XPath locations under /GenericPacket/ExtractedData.
 * Processing blocks are collected by type into a flat list, and each one gets its output blocks
 * with magnitude, flags and severity values. When a static data entity for an output block has a
 * scalar speed reference, the matching speed magnitude is also read from the ContainerKeyTransfer
 * section.
 */
namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2.PacketDescription
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using ch.AlraBex.Lantaria.Configuration.Xmc;
    using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
    using ch.AlraBex.Lantaria.Xml;
    using ch.AlraBex.Lantaria.Xnp;

    /// <summary>
    /// The class of the Xnp Xmc16 generic data parser.
    /// </summary>
    public class XnpXmc16GenericDataParser : GenericDataParser
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the XnpXmc16GenericDataParser class.
        /// </summary>
        /// <param name="packetDescription">The packet description.</param>
        public XnpXmc16GenericDataParser(string packetDescription)
            : base(
                   packetDescription,
                   new LantariaXmlSchemaValidator(
                                             Assembly.GetExecutingAssembly(),
                                             "ch.AlraBex.Lantaria.Configuration.Xmc.Settings.Xnp.PacketDescription.Xmc16GenericXmlDataStructureScheme.16.01.05.xsd"))
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the extracted data value element.
        /// </summary>
        /// <param name="elementName">The element name.</param>
        /// <returns>Returns the value element of the extracted data.</returns>
        public ValueElement GetExtractedDataValueElement(string elementName)
        {
            // For elementName "Speed" the path is /GenericPacket/ExtractedData/Speed/Value.
            var path = "/GenericPacket/ExtractedData/" + elementName + "/Value";
            return GetValueElement(path);
        }

        /// <summary>
        /// Gets the processing block elements.
        /// </summary>
        /// <param name="entities">The entities dictionary.</param>
        /// <returns>Returns an IEnumerable of processing block elements.</returns>
        public IEnumerable<ProcessingBlockElement> GetProcessingBlockElements(
            Dictionary<uint, XmcStaticDataEntity>
                entities)
        {
            // One shared list is filled by the three calls below, so blocks come out grouped by
            // type in the order Sample, TachAverage, Auto.
            var processingBlocks = new List<ProcessingBlockElement>();
            ExtractProcessingBlockElements("Sample", processingBlocks, entities);
            ExtractProcessingBlockElements("TachAverage", processingBlocks, entities);
            ExtractProcessingBlockElements("Auto", processingBlocks, entities);
            return processingBlocks;
        }

        /// <summary>
        /// Extract the processing block elements.
        /// </summary>
        /// <param name="processingBlockType">The type of the processing block.</param>
        /// <param name="processingBlocks">The retrieved processing blocks.</param>
        /// <param name="entities">The related entities.</param>
        public void ExtractProcessingBlockElements(
            string processingBlockType,
            List<ProcessingBlockElement> processingBlocks,
            Dictionary<uint, XmcStaticDataEntity> entities)
        {
            // Every XPath query below starts from the document element, so a document without a
            // root is rejected before any block is read.
            if (XmlDocument.DocumentElement == null)
            {
                throw new FileFormatException(
                                              XmlResourceParser.GetString(
                                                                          "RetrieveFromGenericXmlDataFileFailed_NullDocumentElement"));
            }

            // Selects every element of the given type directly under GenericPacket, for example
            // /GenericPacket/TachAverage.
            var processingBlockNodes = XmlDocument.DocumentElement
                                                  .SelectNodes($"/GenericPacket/{processingBlockType}", NamespaceManager);
            if (processingBlockNodes == null)
            {
                throw new FileFormatException(XmlResourceParser.GetString("RetrieveOutputBlocks_NoProcessingBlocks"));
            }

            // Each block is added to the caller's list as soon as its id parses, so an exception
            // later in the loop leaves the earlier and partly filled blocks in that list.
            foreach (XmlNode processingBlockNode in processingBlockNodes)
            {
                var processingId =
                    processingBlockNode
                       .Attributes?[GenericDataParser.SourceId].Value;
                // The source id attribute is read as hexadecimal: "1A" gives 26, and "1G" fails
                // and throws with the raw text appended.
                if (!uint.TryParse(
                                   processingId,
                                   NumberStyles.HexNumber,
                                   NumberFormatInfo.CurrentInfo,
                                   out uint processingBlockId))
                {
                    throw new FileFormatException(
                                                  XmlResourceParser.GetString(
                                                                              "RetrieveOutputBlocks_IncorrectProcessingId")
                                                  + processingId);
                }

                // The new block is added before its output blocks are read, and is then filled in
                // place through its OutputBlocks collection.
                var processingBlockElement = new ProcessingBlockElement(processingBlockId);
                processingBlocks.Add(processingBlockElement);

                // The filter uses the raw attribute text and not the parsed number, so it matches
                // only blocks whose SourceId is spelled exactly the same way.
                var outputBlockNodes = XmlDocument.DocumentElement
                                                  .SelectNodes(
                                                               $"/GenericPacket/{processingBlockType}[@{GenericDataParser.SourceId}='{processingId}']/OutputBlockRef",
                                                               NamespaceManager);
                if (outputBlockNodes == null)
                {
                    throw new FileFormatException(
                                                  XmlResourceParser.GetString("RetrieveOutputBlocks_NoOutputBlockRef")
                                                  + processingId + "'.");
                }

                foreach (XmlNode outputBlockNode in outputBlockNodes)
                {
                    // Output block references use the same hexadecimal SourceId attribute as
                    // processing blocks. The parsed value is the key used to look up the static
                    // data entity further down.
                    var outputBlockSourceId =
                        outputBlockNode
                           .Attributes?[GenericDataParser.SourceId].Value;
                    if (!uint.TryParse(
                                       outputBlockSourceId,
                                       NumberStyles.HexNumber,
                                       NumberFormatInfo.CurrentInfo,
                                       out uint outputBlockSourceAddress))
                    {
                        // This reuses the processing id resource message, followed by the text
                        // that could not be parsed.
                        throw new FileFormatException(
                                                      XmlResourceParser.GetString(
                                                                                  "RetrieveOutputBlocks_IncorrectProcessingId")
                                                      + outputBlockSourceId);
                    }

                    var outputBlockElement = new OutputBlockElement(outputBlockSourceAddress);
                    processingBlockElement.OutputBlocks.Add(outputBlockElement);

                    // The three paths below differ only in their last step, Magnitude, Flags or
                    // Severity, under the Data element of this output block reference.
                    var xPathStringMagnitudeValue =
                        $"/GenericPacket/{processingBlockType}[@{GenericDataParser.SourceId}='{processingId}']/OutputBlockRef[@{GenericDataParser.SourceId}='{outputBlockSourceId}']/Data/Magnitude";
                    outputBlockElement.Value = GetValueElement(xPathStringMagnitudeValue);

                    var xPathStringFlagValue =
                        $"/GenericPacket/{processingBlockType}[@{GenericDataParser.SourceId}='{processingId}']/OutputBlockRef[@{GenericDataParser.SourceId}='{outputBlockSourceId}']/Data/Flags";
                    outputBlockElement.Flags = GetValueElement(xPathStringFlagValue);

                    var xPathStringSeverityValue =
                        $"/GenericPacket/{processingBlockType}[@{GenericDataParser.SourceId}='{processingId}']/OutputBlockRef[@{GenericDataParser.SourceId}='{outputBlockSourceId}']/Data/Severity";
                    outputBlockElement.Severity = GetValueElement(xPathStringSeverityValue);

                    // Output blocks without a matching entity keep the values read above and get
                    // no speed value.
                    if (!entities.TryGetValue(outputBlockSourceAddress, out XmcStaticDataEntity entity))
                    {
                        continue;
                    }

                    // A speed value is looked up only when the speed reference is a scalar data
                    // entity. Its processing block must be an XmcTachoProcessingBlock, or the cast
                    // below throws.
                    if (entity.SpeedReference is XmcMachineScalarDataEntity dataEntityReferenceSpeed)
                    {
                        var deviceReferenceIds = DeviceReference.GetReferenceOnDevice(dataEntityReferenceSpeed);
                        var processingBlockReference =
                            DeviceReference.GetReferenceOnDevice((XmcTachoProcessingBlock)dataEntityReferenceSpeed.ProcessingBlock);
                        // The tacho block reference selects the ContainerKeyTransfer element, and
                        // the first device reference id of the speed entity selects the output
                        // block reference inside it.
                        var xPathContainerKeyTransfer =
                            $"/GenericPacket/ContainerKeyTransfer[@SourceId='{processingBlockReference}']/OutputBlockRef[@{GenericDataParser.SourceId}='{deviceReferenceIds[0]}']/Data/Magnitude";
                        outputBlockElement.SpeedValue = GetValueElement(xPathContainerKeyTransfer);
                    }
                }
            }
        }
        #endregion
    }
}
