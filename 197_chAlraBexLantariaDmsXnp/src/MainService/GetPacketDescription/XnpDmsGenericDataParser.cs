using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Xml;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription
{
    /// <summary>
    /// Parses a packet description against the schema validator built for this assembly, and turns
    /// its processing-block nodes into value lookups.
    /// </summary>
    public class XnpDmsGenericDataParser : GenericDataParser
    {
        private const string EXTRACTED_DATA = "DmsExtractedData";

        public XnpDmsGenericDataParser(string packetDescription) : base(packetDescription, new LantariaXmlSchemaValidator(Assembly.GetExecutingAssembly(), (StringId)22647))
        {
        }

        public ValueElement GetExtractedDataValueElement(string elementName)
        {
            string immediateValueElementKey = $"{(StringId)24543}{(StringId)24532}{(StringId)24557}{elementName}{(StringId)24479}";
            return GetValueElement(immediateValueElementKey);
        }

        /// <summary>
        /// The three processing-block types are read in a fixed order into one list, so the result
        /// holds all blocks of the first type, then the second, then the third.
        /// </summary>
        public IEnumerable<ProcessingBlockElement> GetProcessingBlockElements(Dictionary<uint, DmsXtranStaticDataEntity> entities)
        {
            List<ProcessingBlockElement> processingBlockElements = new();
            ExtractProcessingBlockElements((StringId)24474, processingBlockElements, entities);
            ExtractProcessingBlockElements((StringId)24448, processingBlockElements, entities);
            ExtractProcessingBlockElements((StringId)24488, processingBlockElements, entities);
            return processingBlockElements;
        }

        /// <summary>
        /// Appends to the caller's list and never clears it, so calling twice with the same type
        /// adds the blocks twice.
        /// </summary>
        public void ExtractProcessingBlockElements(string processingBlockType, List<ProcessingBlockElement> processingBlocks, Dictionary<uint, DmsXtranStaticDataEntity> entities)
        {
            if (XmlDocument.DocumentElement == null)
            {
                throw new FileFormatException((StringId)24397);
            }
            XmlElement documentElement = XmlDocument.DocumentElement;

            string nodesQuery = $"{(StringId)24428}{(StringId)24425}{(StringId)24428}{processingBlockType}{(StringId)24346}";
            XmlNodeList processingBlockNodeList = documentElement.SelectNodes(nodesQuery, NamespaceManager);
            if (processingBlockNodeList == null)
            {
                throw new FileFormatException((StringId)24326);
            }

            // A node without attributes ends the whole extraction here, so any later blocks of
            // this type are not added.
            foreach (XmlNode processingBlockNode in processingBlockNodeList)
            {
                if (processingBlockNode.Attributes == null)
                {
                    return;
                }
                string? number = processingBlockNode.Attributes[(StringId)24250].Value;
                // Block numbers are read as hex, so "1A" gives 26; text that does not parse stops
                // the whole parse with a FileFormatException.
                if (!uint.TryParse(number, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out uint output))
                {
                    throw new FileFormatException($"{(StringId)24246}{number}");
                }
                // The block is added before its outputs are read, so a later failure still leaves
                // a partly filled block in the caller's list.
                ProcessingBlockElement processingBlockElement = new(output);
                processingBlocks.Add(processingBlockElement);

                XmlElement documentElement2 = XmlDocument.DocumentElement;
                // This query reuses the number text as it appears in the document, not the parsed
                // value, so it matches only while both are spelled the same way.
                string nodesQuery2 = $"{(StringId)24428}{(StringId)24425}{(StringId)24428}{processingBlockType}{(StringId)24191}{number}{(StringId)24162}";
                XmlNodeList outputBlockNodeList = documentElement2.SelectNodes(nodesQuery2, NamespaceManager) ?? throw new FileFormatException((StringId)24076 + number + (StringId)24057);

                foreach (XmlNode outputBlockNode in outputBlockNodeList)
                {
                    // A node without attributes ends the scan of this block's outputs; earlier
                    // outputs stay in the block.
                    if (outputBlockNode.Attributes == null)
                    {
                        break;
                    }

                    string? channelNumber = outputBlockNode.Attributes[(StringId)24250].Value;
                    if (!uint.TryParse(channelNumber, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out uint outputChannel))
                    {
                        throw new FileFormatException($"{(StringId)24246}{channelNumber}");
                    }

                    OutputBlockElement outputBlockElement = new(outputChannel);
                    processingBlockElement.OutputBlocks.Add(outputBlockElement);

                    // Value, flags and severity share one path and differ only in their last
                    // segment.
                    string valueKey = $"{(StringId)24428}{(StringId)24425}{(StringId)24428}{processingBlockType}{(StringId)24191}{number}{(StringId)24052}{channelNumber}{(StringId)23825}";
                    outputBlockElement.Value = GetValueElement(valueKey);

                    string flagKey = $"{(StringId)24428}{(StringId)24425}{(StringId)24428}{processingBlockType}{(StringId)24191}{number}{(StringId)24052}{channelNumber}{(StringId)23860}";
                    outputBlockElement.Flags = GetValueElement(flagKey);

                    string severityKey = $"{(StringId)24428}{(StringId)24425}{(StringId)24428}{processingBlockType}{(StringId)24191}{number}{(StringId)24052}{channelNumber}{(StringId)23797}";
                    outputBlockElement.Severity = GetValueElement(severityKey);

                    // A speed value is looked up only when the channel has a static entity whose
                    // speed reference is a DmsDataEntity; otherwise SpeedValue is left unset.
                    if (entities.TryGetValue(outputChannel, out DmsXtranStaticDataEntity? entity) && entity.SpeedReference is DmsDataEntity)
                    {
                        uint[] speedReferenceOnDevice = Configuration.Dms.DeviceReference.GetReferenceOnDeviceForProcessingBlockSpeedExtraction(entity);
                        // Only the first element of the device reference is used, formatted with
                        // the given format string.
                        string speedKey = $"{(StringId)23622}{processingBlockType}{(StringId)24191}{number}{(StringId)24052}{speedReferenceOnDevice[0].ToString((StringId)23608)}{(StringId)23825}";
                        outputBlockElement.SpeedValue = GetValueElement(speedKey);
                    }
                }
            }
        }
    }
}
