using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace Lantaria.EventViewer.Core
{
    /// <summary>
    /// EventList conversion to XML version 2.
    /// </summary>
    internal class MonitoringStatusConverterV1 : IFileVersionConverter
    {
        private const string CONFIGURATIONMAPPING_FILENAME = @"configurationMapping.xml";
        private const string CONFIGURATION_FILENAME = @"configuration.xml";

        private readonly Dictionary<string, Guid> _configurationIds = new Dictionary<string, Guid>();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(MonitoringStatusConverterV1));

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoringStatusConverterV1"/> class.
        /// </summary>
        public MonitoringStatusConverterV1()
        {
            // nothing defined here.
        }

        /// <inheritdoc />             
        public Version VersionFrom => new Version(1, 0);

        /// <inheritdoc />
        public Version VersionTo => new Version(2, 0);

        /// <inheritdoc />
        public Stream Convert(Package zipPackage, Stream stream)
        {
            // This must run before any entry is converted, because the fallback in
            // GetFirstConfigurationId reads the ids collected here.
            FillConfigurationIds(zipPackage);

            var isConfigFileInPackage = ZipUtils.TryGetFileFromPackage(zipPackage, CONFIGURATION_FILENAME, out var configFileStream);
            if (isConfigFileInPackage)
            {
                // Read the file content.
                var configurationDoc = new XmlDocument();
                configurationDoc.Load(configFileStream);
            }

            var eventDoc = new XmlDocument();
            eventDoc.Load(stream);

            // The tag is matched by its literal prefixed name, so entries that use a different
            // prefix for the same namespace are not found.
            var elements = eventDoc.GetElementsByTagName(@"v65:EventEntry");
            // Only the attribute value is changed inside the loop, so the live node list stays
            // stable while it is walked.
            foreach (XmlElement element in elements)
            {
                var configIdAttribute = element.Attributes.GetNamedItem(@"ConfigurationId");
                ConvertId(configIdAttribute, eventDoc);
            }

            if (isConfigFileInPackage)
            {
                // The file is removed from the package before its stream is disposed. Both steps
                // happen only when the earlier lookup found the file.
                ZipUtils.RemoveFileFromPackage(zipPackage, CONFIGURATION_FILENAME);
                configFileStream.Dispose();
            }

            // The stream is returned positioned at its end after Save. The caller owns it and must
            // rewind it before reading.
            var result = new MemoryStream();
            eventDoc.Save(result);
            result.Flush();
            return result;
        }

        /// <summary>
        /// Returns the new id as a Guid string, or null when a mapping exists but the key or serial
        /// number cannot be resolved. A null leaves the original numeric id unchanged.
        /// </summary>
        private string GetKeyId(XmlDocument configurationMappingDoc, int valueId)
        {
            if (configurationMappingDoc != null)
            {
                // Pump s/n from the event xml.
                var pumpSNElement = configurationMappingDoc.SelectSingleNode(@"/ConfigurationIdMappingArray/ConfigurationIdMapping[1]/PumpSerialNumber");

                // Do this when the pump serial number node exists.
                // This means the configurationMapping.xml exists for the pump.
                // This is a new version of known pumps.
                if (pumpSNElement != null && pumpSNElement.HasChildNodes)
                {
                    // Mapping xml node for the event entry id
                    var valueNodeQuery = string.Format(@"//ConfigurationIdMapping/ConfigurationIdMap[@VecId={0}]", valueId);
                    // The map node sits four levels below the node whose KeyId carries the serial
                    // number, so each ParentNode hop matches that nesting.
                    var valueNode = configurationMappingDoc.SelectSingleNode(valueNodeQuery);

                    // keyId node, because we can have several values mapped to one key
                    var keyNode = valueNode?.ParentNode
                                           ?.SelectSingleNode(@"KeyId")
                                           ?.Attributes
                                           ?.GetNamedItem(@"VecId");

                    // event entry serial number from mapping xml
                    var serialNumberElem = valueNode?.ParentNode
                                                    ?.ParentNode
                                                    ?.ParentNode
                                                    ?.ParentNode
                                                    ?.SelectSingleNode(@"KeyId")
                                                    ?.Attributes
                                                    ?.GetNamedItem(@"VecId");

                    if (serialNumberElem != null)
                    {
                        // Several values can share one key, so the Guid is built from the key id
                        // rather than from the value that was looked up.
                        if (keyNode != null && int.TryParse(keyNode.Value, out var keyId))
                        {
                            return IntegerToGuidHelper.ConvertToGuid(serialNumberElem.Value, keyId).ToString();
                        }

                        // Something went wrong here because we have the pump s/n found in the mapping but the key is not converted
                        // So the value is not able to be mapped since will be mapped to an invalid id
                        _logger.Error("Config version key " + keyNode?.Value + " not found; value: " + serialNumberElem.Value);
                        return null;
                    }

                    _logger.Error("PumpSerialNumber can't be found. ConfigurationMapping.xml is invalid!");
                    return null;
                }

                // If configuration mapping.xml not exists then use the first config from the configuration.xml
                return GetFirstConfigurationId(valueId);
            }

            // If configuration mapping.xml not exists then use the first config from the configuration.xml
            return GetFirstConfigurationId(valueId);
        }

        /// <summary>
        /// This takes the first serial number in dictionary enumeration order. It throws if
        /// FillConfigurationIds collected no ids.
        /// </summary>
        private string GetFirstConfigurationId(int valueId)
        {
            // Get the first config id from configuration.xml
            return IntegerToGuidHelper.ConvertToGuid(_configurationIds.Keys.ElementAt(0), valueId).ToString();
        }

        /// <summary>
        /// Each PumpSerialNumber VecId holds Base64 text that is itself an XML fragment. That
        /// fragment has to be decoded and parsed before the serial number and the configuration
        /// version can be read.
        /// </summary>
        private void FillConfigurationIds(Package zipPackage)
        {
            if (ZipUtils.TryGetFileFromPackage(zipPackage, CONFIGURATIONMAPPING_FILENAME, out var stream))
            {
                var configXmlDoc = new XmlDocument();
                configXmlDoc.Load(stream);

                var serialNodes = configXmlDoc.SelectNodes(@"/ConfigurationIdMappingArray/ConfigurationIdMapping/PumpSerialNumber");
                if (serialNodes != null)
                {
                    foreach (XmlNode node in serialNodes)
                    {
                        var id = node.Attributes?.GetNamedItem(@"VecId");
                        if (id != null)
                        {
                            // The decoded text is turned back into UTF-8 bytes so that XmlDocument
                            // can load it from a stream.
                            var text = Base64.Decode(id.Value);
                            using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)))
                            {
                                var doc = new XmlDocument();
                                doc.Load(ms);

                                var serial = doc.SelectSingleNode(@"/PumpSerialNumber")?.Attributes?.GetNamedItem(@"VecId");
                                var configFileVersion = doc.SelectSingleNode(@"/ConfigurationVersion");
                                // This reads the SN attribute without a null check, so a
                                // ConfigurationVersion element without SN throws here.
                                if (serial != null && configFileVersion != null && int.TryParse(configFileVersion.Attributes[@"SN"].Value, out int keyAsInt))
                                {
                                    var keyAsGuid = IntegerToGuidHelper.ConvertToGuid(serial.Value, keyAsInt);
                                    // Add throws when two mappings carry the same serial number.
                                    _configurationIds.Add(serial.Value, keyAsGuid);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ConvertId(XmlNode node, XmlDocument configurationMappingDoc)
        {
            // Only attributes that parse as an integer are converted. Ids that are missing, or
            // already in Guid form, are skipped, so running this step twice leaves them unchanged.
            if (node != null && int.TryParse(node.Value, out var originalId))
            {
                var convertedId = GetKeyId(configurationMappingDoc, originalId);
                if (convertedId != null)
                {
                    node.Value = convertedId;
                }
            }
        }
    }
}
