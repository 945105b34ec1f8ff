/*
 * Upgrades an event viewer project file from version 1.0 to 2.0 by turning each integer
 * ConfigurationId attribute on Item elements into a GUID string. Convert first collects
 * configuration identifiers from the archive's global.xml, then loads the optional configuration
 * mapping file. GetKeyId derives the new ID from the mapping when it has entries, and otherwise
 * from the first collected configuration identifier. The mapping file is then removed from the
 * archive, and the rewritten XML is returned as a new stream.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.Client.EventViewer.Properties;
using ch.AlraBex.Lantaria.FileVersionManagement;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.EventViewer;

/// <summary>
/// This converter converts a project file from version 1.0 to 2.0
/// The modification to the file format is the following:
/// - The DataInterfaceId and ConfigurationId are not sequential integers anymore but GUID
/// </summary>
internal class EventViewerProjectFileVersionConverter : IFileVersionConverter
{
    private const string CONFIGURATION_MAPPING_FILENAME = @"\Content\configurationMapping.xml";
    private const string CONFIGURATION_FILENAME = @"\Content\configuration.xml";
    /// <summary>
    /// Keys are the configuration identifiers read from global.xml; GetFirstConfigurationId reads
    /// only the keys.
    /// </summary>
    private readonly Dictionary<string, Guid> _configurationIds = new();
    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.EventViewer.Core");

    public Version VersionFrom => new Version(1, 0);

    public Version VersionTo => new Version(2, 0);

    public Stream Convert(ZipArchive zipArchive, Stream stream)
    {
        // Must run before any ID is converted, since GetFirstConfigurationId reads the dictionary
        // it fills.
        FillConfigurationIds(zipArchive);

        bool hasMappingFile =
            ArchiveHelper.TryExtractFile(zipArchive, CONFIGURATION_MAPPING_FILENAME,
                out var configurationMappingFileStream);

        XmlDocument? configurationMappingXml = null;
        // Without a mapping file configurationMappingXml stays null, which GetKeyId treats as a
        // fallback to the first configuration identifier.
        if (hasMappingFile)
        {
            configurationMappingXml = new XmlDocument();
            configurationMappingXml.Load(configurationMappingFileStream);
            configurationMappingFileStream.Dispose();
        }

        var projectFileXml = new XmlDocument();
        projectFileXml.Load(stream);

        // Every Item element is visited, including acknowledgment user name items. Those have no
        // ConfigurationId attribute, so ConvertId gets null and leaves them alone.
        foreach (XmlElement dataInterfaceNode in projectFileXml.GetElementsByTagName("Item"))
        {
            //DataInterface ID update
            ConvertId(dataInterfaceNode.Attributes.GetNamedItem("ConfigurationId"), configurationMappingXml!);
        }

        if (hasMappingFile)
        {
            // The mapping file is deleted only after all IDs have been rewritten from it.
            zipArchive.DeleteFile(CONFIGURATION_MAPPING_FILENAME);
        }

        var newProjectFileStream = new MemoryStream();
        // Save writes into a fresh MemoryStream and leaves its position after the written data.
        projectFileXml.Save(newProjectFileStream);
        newProjectFileStream.Flush();
        return newProjectFileStream;
    }

    /// <summary>
    /// Returns null when the mapping has entries but no usable sender ID and output mode for the
    /// ID, which leaves the old value in place.
    /// </summary>
    private string? GetKeyId(XmlDocument configurationMappingDoc, int valueId)
    {
        if (configurationMappingDoc != null)
        {
            const string map = @"ConfigurationMapping/Map";
            var maps = configurationMappingDoc.SelectSingleNode(map);

            if (maps != null && maps.HasChildNodes)
            {
                #region MPPro and DPP are sharing the same Configuration Mapping file

                // Finds the Id element whose value attribute equals the old integer, for example
                // value=3 for a ConfigurationId of 3.
                string selectNodeFromValue = $@"//Output/Ids/Id[@value={valueId}]";
                var outputNode = configurationMappingDoc.SelectSingleNode(selectNodeFromValue);

                // The output mode comes from an Input element under the matched Id's parent, and
                // the sender ID from an Input element under the element four levels above the Id.
                var senderOutputMode = outputNode?.ParentNode?.SelectSingleNode("Input")?.Attributes?.GetNamedItem("value");

                var senderIdOutput = outputNode?.ParentNode?.ParentNode?.ParentNode?.ParentNode?.SelectSingleNode("Input")?.Attributes
                    ?.GetNamedItem("value");
                #endregion

                if (senderIdOutput != null)
                {
                    if (senderOutputMode != null && int.TryParse(senderOutputMode.Value, out int configTypeInt))
                    {
                        // Combines the sender ID string with the parsed output mode to form the
                        // GUID.
                        return IntegerToGuidHelper.ConvertToGuid(senderIdOutput.Value, configTypeInt).ToString();
                    }

                    _logger.Error($"OutputMode not found in configurationMapping.xml for Id: {senderOutputMode?.Value} ");
                }
                else
                {
                    _logger.Error(
                        "Mapping file found but no senderIdOutput attribute was found");
                }
            }
            else
            {
                // A mapping without a Map element that has children falls back to the first
                // configuration identifier, as a missing mapping file does below.
                return GetFirstConfigurationId(valueId);
            }
        }
        else
        {
            return GetFirstConfigurationId(valueId);
        }

        return null;
    }

    private string? GetFirstConfigurationId(int valueId)
    {
        if (_configurationIds.Keys.ElementAt(0) is { } valueConfigId)
        {
            // Combines the first stored configuration identifier with the old integer ID passed as
            // the second argument.
            return IntegerToGuidHelper.ConvertToGuid(valueConfigId, valueId).ToString();
        }
        return null;
    }

    private void FillConfigurationIds(ZipArchive zipArchive)
    {
        // Without global.xml the dictionary stays empty.
        if (ArchiveHelper.TryExtractFile(zipArchive, @"\Content\global.xml", out var stream))
        {
            var globalConfiguration = new XmlDocument();
            globalConfiguration.Load(stream);
            stream.Dispose();
            var configIds = globalConfiguration.SelectNodes(@"ConfigurationSummaries/Item[@name]");

            if (configIds != null)
            {
                foreach (var node in configIds)
                {
                    var name = ((XmlNode)node).Attributes?.GetNamedItem("configurationId");
                    if (name != null)
                    {
                        // Each summary's configurationId attribute holds an encoded XML document;
                        // its Identifier and Version values give the key and the integer passed to
                        // ConvertToGuid.
                        string base64 = Base64.Decode(name.Value);
                        using (var decodedStream = new MemoryStream(Encoding.UTF8.GetBytes(base64)))
                        {
                            //Encoded file
                            var encodedDocument = new XmlDocument();
                            encodedDocument.Load(decodedStream);
                            var configurationId = encodedDocument.SelectSingleNode(@"ConfigurationInformation/Identifier")
                                ?.Attributes?.GetNamedItem("configurationId");
                            var configurationIdInt = encodedDocument.SelectSingleNode(@"ConfigurationInformation/Version");

                            // Summaries that lack either element, or whose version is not an
                            // integer, are skipped.
                            if (configurationId != null && configurationIdInt != null)
                            {
                                if (int.TryParse(configurationIdInt.Attributes["value"].Value, out int intconfigType))
                                {
                                    var guid = IntegerToGuidHelper.ConvertToGuid(configurationId.Value, intconfigType);
                                    _configurationIds.Add(configurationId.Value, guid);
                                }
                            }

                        }
                    }
                }
            }
        }
    }

    private void ConvertId(XmlNode? node, XmlDocument configurationMappingDoc)
    {
        // Non-integer values are left as they are, so a value that already holds a GUID is not
        // changed.
        if (node != null && int.TryParse(node.Value, out int value))
        {
            string? newDataInterfaceId = GetKeyId(configurationMappingDoc, value);
            if (newDataInterfaceId != null)
            {
                node.Value = newDataInterfaceId;
            }
        }
    }
}
