/*
 * Reads a packet description XML, validated against a schema taken from this assembly, and turns
 * parts of it into value elements. GetExtractedDataValueElement looks up one element by a key
 * built around its name. GetProcessingBlockElements collects processing blocks of three types into
 * one list by calling ExtractProcessingBlockElements once per type. For each block, the extractor
 * finds its output blocks and attaches value, flag and severity elements. When the static data
 * entities give a speed reference for a channel, it also attaches a speed element. All lookups go
 * through the inherited GetValueElement, using keys assembled from table strings and attribute
 * text.
 */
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
    public class XnpDmsGenericDataParser : GenericDataParser
    {
        private const string EXTRACTED_DATA = "DmsExtractedData";

        /// <summary>
        /// The base class receives both the description text and the validator; no other setup
        /// happens here.
        /// </summary>
        public XnpDmsGenericDataParser(string packetDescription) : base(packetDescription, new LantariaXmlSchemaValidator(Assembly.GetExecutingAssembly(), global::StringTable.Get(22647)))
        {
        }

        public ValueElement GetExtractedDataValueElement(string elementName)
        {
            string immediateValueElementKey = $"{StringTable.Get(24543)}{StringTable.Get(24532)}{StringTable.Get(24557)}{elementName}{StringTable.Get(24479)}";
            return GetValueElement(immediateValueElementKey);
        }

        /// <summary>
        /// The three types are processed in a fixed order and appended to the same list, so the
        /// blocks appear grouped by type in that order.
        /// </summary>
        public IEnumerable<ProcessingBlockElement> GetProcessingBlockElements(Dictionary<uint, DmsXtranStaticDataEntity> entities)
        {
            List<ProcessingBlockElement> processingBlockElements = new();
            ExtractProcessingBlockElements(global::StringTable.Get(24474), processingBlockElements, entities);
            ExtractProcessingBlockElements(global::StringTable.Get(24448), processingBlockElements, entities);
            ExtractProcessingBlockElements(global::StringTable.Get(24488), processingBlockElements, entities);
            return processingBlockElements;
        }

        public void ExtractProcessingBlockElements(string processingBlockType, List<ProcessingBlockElement> processingBlocks, Dictionary<uint, DmsXtranStaticDataEntity> entities)
        {
            if (XmlDocument.DocumentElement == null)
            {
                throw new FileFormatException(global::StringTable.Get(24397));
            }
            XmlElement documentElement = XmlDocument.DocumentElement;

            string nodesQuery = $"{StringTable.Get(24428)}{StringTable.Get(24425)}{StringTable.Get(24428)}{processingBlockType}{StringTable.Get(24346)}";
            XmlNodeList processingBlockNodeList = documentElement.SelectNodes(nodesQuery, NamespaceManager);
            if (processingBlockNodeList == null)
            {
                throw new FileFormatException(global::StringTable.Get(24326));
            }

            // A node without attributes ends the whole method with return, and the blocks already
            // added stay in the list.
            foreach (XmlNode processingBlockNode in processingBlockNodeList)
            {
                if (processingBlockNode.Attributes == null)
                {
                    return;
                }
                string? number = processingBlockNode.Attributes[global::StringTable.Get(24250)].Value;
                // The attribute is parsed as hexadecimal without a prefix: "1A" gives 26, while
                // "0x1A" fails and throws FileFormatException.
                if (!uint.TryParse(number, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out uint output))
                {
                    throw new FileFormatException($"{StringTable.Get(24246)}{number}");
                }
                // The block is added to the list before its output blocks are filled in; they are
                // added to this same instance afterwards.
                ProcessingBlockElement processingBlockElement = new(output);
                processingBlocks.Add(processingBlockElement);

                XmlElement documentElement2 = XmlDocument.DocumentElement;
                // The query is built from the attribute text as written, not from the parsed
                // value.
                string nodesQuery2 = $"{StringTable.Get(24428)}{StringTable.Get(24425)}{StringTable.Get(24428)}{processingBlockType}{StringTable.Get(24191)}{number}{StringTable.Get(24162)}";
                XmlNodeList outputBlockNodeList = documentElement2.SelectNodes(nodesQuery2, NamespaceManager) ?? throw new FileFormatException(global::StringTable.Get(24076) + number + global::StringTable.Get(24057));

                foreach (XmlNode outputBlockNode in outputBlockNodeList)
                {
                    // Here a node without attributes only leaves the inner loop, so the next
                    // processing block is still handled.
                    if (outputBlockNode.Attributes == null)
                    {
                        break;
                    }

                    string? channelNumber = outputBlockNode.Attributes[global::StringTable.Get(24250)].Value;
                    if (!uint.TryParse(channelNumber, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out uint outputChannel))
                    {
                        throw new FileFormatException($"{StringTable.Get(24246)}{channelNumber}");
                    }

                    OutputBlockElement outputBlockElement = new(outputChannel);
                    processingBlockElement.OutputBlocks.Add(outputBlockElement);

                    // The value, flag and severity keys share the block type, the block number and
                    // the channel text, and differ only in their final table string.
                    string valueKey = $"{StringTable.Get(24428)}{StringTable.Get(24425)}{StringTable.Get(24428)}{processingBlockType}{StringTable.Get(24191)}{number}{StringTable.Get(24052)}{channelNumber}{StringTable.Get(23825)}";
                    outputBlockElement.Value = GetValueElement(valueKey);

                    string flagKey = $"{StringTable.Get(24428)}{StringTable.Get(24425)}{StringTable.Get(24428)}{processingBlockType}{StringTable.Get(24191)}{number}{StringTable.Get(24052)}{channelNumber}{StringTable.Get(23860)}";
                    outputBlockElement.Flags = GetValueElement(flagKey);

                    string severityKey = $"{StringTable.Get(24428)}{StringTable.Get(24425)}{StringTable.Get(24428)}{processingBlockType}{StringTable.Get(24191)}{number}{StringTable.Get(24052)}{channelNumber}{StringTable.Get(23797)}";
                    outputBlockElement.Severity = GetValueElement(severityKey);

                    // Entities are keyed by the parsed channel, so the channel text "0A" finds the
                    // entity under key 10. The speed element is set only when that entity exists
                    // and its SpeedReference is a DmsDataEntity; otherwise SpeedValue is left
                    // unassigned.
                    if (entities.TryGetValue(outputChannel, out DmsXtranStaticDataEntity? entity) && entity.SpeedReference is DmsDataEntity)
                    {
                        uint[] speedReferenceOnDevice = Configuration.Dms.DeviceReference.GetReferenceOnDeviceForProcessingBlockSpeedExtraction(entity);
                        // The speed key uses only the first entry of the device reference,
                        // formatted with a table format string, in place of the channel text.
                        string speedKey = $"{StringTable.Get(23622)}{processingBlockType}{StringTable.Get(24191)}{number}{StringTable.Get(24052)}{speedReferenceOnDevice[0].ToString(global::StringTable.Get(23608))}{StringTable.Get(23825)}";
                        outputBlockElement.SpeedValue = GetValueElement(speedKey);
                    }
                }
            }
        }
    }
}
