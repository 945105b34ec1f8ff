/*
 * Rewrites integer identifiers in a system configuration XML stream as GUID strings, converting
 * the file format from 8.0 to 9.0. Convert first gets a default root node name from the archive's
 * configuration file, then loads an optional mapping document from the archive. It then walks the
 * Reference, Items, Groups and Folders elements and hands each id attribute to ConvertId.
 * ConvertId asks GetKeyId for the replacement, and GetKeyId uses the mapping document when it has
 * content and the default root node name otherwise. At the end the mapping entry is deleted from
 * the archive and the changed document is returned in a new memory stream.
 */
using Rebex.IO.Compression;
using System;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace Lantaria.Views.Share.FileVersionConverters;

internal class SystemConfigurationFileVersionConverter : IFileVersionConverter
{
    /// <summary>
    /// Entry paths inside the zip archive, passed to ArchiveHelper and DeleteFile exactly as
    /// written.
    /// </summary>
    private const string CONFIGURATION_MAPPING_FILENAME = @"\Content\configurationMapping.xml";
    private const string CONFIGURATION_FILENAME = @"\Content\configuration.xml";

    /// <summary>
    /// Used by GetKeyId to report mapping lookups that yield no identifier.
    /// </summary>
    private readonly Logger _logger = LoggerProvider.GetLogger(nameof(SystemConfigurationFileVersionConverter));

    /// <summary>
    /// Together with VersionTo, gives the format range this converter covers.
    /// </summary>
    public Version VersionFrom => new(8, 0);

    public Version VersionTo => new(9, 0);

    /// <summary>
    /// The input stream is read to its end as XML, and the returned stream is left positioned after
    /// the saved data.
    /// </summary>
    public Stream Convert(ZipArchive zipArchive, Stream stream)
    {
        // Runs first, so a missing root node name throws before the mapping is read or any
        // attribute changes.
        string defaultRootNodeName = GetDefaultRootNodeName(zipArchive);

        XmlDocument? configurationMappingDoc = null;
        // The mapping is optional; without it configurationMappingDoc stays null and every id is
        // derived from the default root node name.
        bool hasConfigurationMapping = ArchiveHelper.TryExtractFile(zipArchive, CONFIGURATION_MAPPING_FILENAME, out Stream configurationMappingStream);
        if (hasConfigurationMapping)
        {
            configurationMappingDoc = new XmlDocument();
            configurationMappingDoc.Load(configurationMappingStream);
            configurationMappingStream.Dispose();
        }

        var systemConfigurationDoc = new XmlDocument();
        systemConfigurationDoc.Load(stream);

        // A Reference may carry up to three id attributes; absent ones come back null from
        // GetNamedItem and ConvertId skips them.
        foreach (XmlElement element in systemConfigurationDoc.GetElementsByTagName("Reference"))
        {
            ConvertId(element.Attributes.GetNamedItem("Id"), configurationMappingDoc, defaultRootNodeName);
            ConvertId(element.Attributes.GetNamedItem("SourceId"), configurationMappingDoc, defaultRootNodeName);
            ConvertId(element.Attributes.GetNamedItem("TargetId"), configurationMappingDoc, defaultRootNodeName);
        }

        // Converts ConfigurationId on each direct child of an Items element, then ValueId on Item
        // elements at any depth below that child.
        foreach (XmlElement listElement in systemConfigurationDoc.GetElementsByTagName("Items"))
        {
            foreach (XmlElement childElement in listElement.ChildNodes)
            {
                ConvertId(childElement.Attributes.GetNamedItem("ConfigurationId"), configurationMappingDoc, defaultRootNodeName);
                foreach (XmlElement itemElement in childElement.GetElementsByTagName("Item"))
                {
                    ConvertId(itemElement.Attributes.GetNamedItem("ValueId"), configurationMappingDoc, defaultRootNodeName);
                }
            }
        }

        // Group and folder entries are matched at any depth below their container, and only their
        // Id attribute is converted.
        foreach (XmlElement groupElement in systemConfigurationDoc.GetElementsByTagName("Groups"))
        {
            foreach (XmlElement entryElement in groupElement.GetElementsByTagName("Entry"))
            {
                ConvertId(entryElement.Attributes.GetNamedItem("Id"), configurationMappingDoc, defaultRootNodeName);
            }
        }

        foreach (XmlElement folderElement in systemConfigurationDoc.GetElementsByTagName("Folders"))
        {
            foreach (XmlElement entryElement in folderElement.GetElementsByTagName("Entry"))
            {
                ConvertId(entryElement.Attributes.GetNamedItem("Id"), configurationMappingDoc, defaultRootNodeName);
            }
        }

        // Deleted only after every lookup has used the loaded document, so the converted file no
        // longer carries the mapping.
        if (hasConfigurationMapping)
        {
            zipArchive.DeleteFile(CONFIGURATION_MAPPING_FILENAME);
            configurationMappingStream.Dispose();
        }

        var resultStream = new MemoryStream();
        systemConfigurationDoc.Save(resultStream);
        resultStream.Flush();
        return resultStream;
    }

    private string? GetKeyId(XmlDocument? configurationMappingDoc, int valueId, string defaultRootNodeName)
    {
        if (configurationMappingDoc is not null)
        {
            string xpath = "/configurationMapping";
            XmlNode? configurationMapping = configurationMappingDoc.SelectSingleNode(xpath);
            if (configurationMapping is not null && configurationMapping.HasChildNodes)
            {
                // With duplicate values, the first match in document order wins.
                string xpath1 = $"//integer[@value=\"{valueId}\"]";
                XmlNode? integerNode = configurationMappingDoc.SelectSingleNode(xpath1);

                // The null-conditional chain turns a missing ancestor or attribute into null
                // instead of an exception.
                XmlNode? indexNode = integerNode?.ParentNode?.SelectSingleNode("integer")?.Attributes?.GetNamedItem("Index");
                XmlNode? rootNodeNameNode = integerNode?.ParentNode?.ParentNode?.ParentNode?.ParentNode?.SelectSingleNode("integer")?.Attributes?.GetNamedItem("Index");
                if (rootNodeNameNode is not null)
                {
                    if (indexNode is not null && int.TryParse(indexNode.Value, out int indexValue))
                    {
                        return IntegerToGuidHelper.ConvertToGuid(rootNodeNameNode.Value, indexValue).ToString();
                    }
                    else
                    {
                        _logger.Error($"No Index Value Found for ValueId {indexNode?.Value}");
                        return null;
                    }
                }
                _logger.Error("Did not Find RootFolderId");
                return null;
            }
            else
            {
                // A mapping document with no root or an empty root falls back exactly as a missing
                // mapping does.
                return GetFirstConfigurationId(valueId, defaultRootNodeName);
            }
        }
        else
        {
            return GetFirstConfigurationId(valueId, defaultRootNodeName);
        }
    }

    /// <summary>
    /// The integer itself is used as the index under the default root; for example, valueId 7
    /// becomes ConvertToGuid(defaultRootNodeName, 7).
    /// </summary>
    private string GetFirstConfigurationId(int valueId, string defaultRootNodeName)
    {
        return IntegerToGuidHelper.ConvertToGuid(defaultRootNodeName, valueId).ToString();
    }

    /// <summary>
    /// If SystemConfigurationData nodes exist, each one's class attribute is Base64-decoded into
    /// its own XML document, and the first document that yields a root name wins. If no such nodes
    /// exist, the outer document is checked. A missing file or no match throws
    /// ApplicationException.
    /// </summary>
    private static string GetDefaultRootNodeName(ZipArchive zipArchive)
    {
        if (ArchiveHelper.TryExtractFile(zipArchive, CONFIGURATION_FILENAME, out Stream configurationStream))
        {
            var configurationDoc = new XmlDocument();
            configurationDoc.Load(configurationStream);
            configurationStream.Dispose();

            XmlNodeList? nodes = configurationDoc.SelectNodes(@"/Configuration/SystemConfigurationList/SystemConfigurationData");
            if (nodes is not null)
            {
                if (nodes.Count > 0)
                {
                    foreach (XmlNode node in nodes)
                    {
                        XmlNode? dataNode = node.Attributes?.GetNamedItem("class");
                        if (dataNode is not null)
                        {
                            string decodedDataNode = Base64.Decode(dataNode.Value);
                            // The decoded text is turned back into UTF-8 bytes so XmlDocument can
                            // load it from a stream.
                            using var dataNodeStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(decodedDataNode));
                            var dataConfigurationDoc = new XmlDocument();
                            dataConfigurationDoc.Load(dataNodeStream);

                            if (TryGetDefaultRootNodeName(dataConfigurationDoc, out string? defaultRootNodeName))
                            {
                                return defaultRootNodeName!;
                            }
                        }
                    }
                }
                else
                {
                    if (TryGetDefaultRootNodeName(configurationDoc, out string? defaultRootNodeName))
                    {
                        return defaultRootNodeName!;
                    }
                }
            }
        }

        throw new ApplicationException("Could not retrieve Default RootNodeName from configuration.xml file");
    }

    /// <summary>
    /// Succeeds only when /Configuration has a RootFolderId attribute and also a DataRoot child;
    /// the attribute alone returns false.
    /// </summary>
    private static bool TryGetDefaultRootNodeName(XmlDocument configurationDoc, out string? rootNodeName)
    {
        XmlNode? defaultNode = configurationDoc.SelectSingleNode(@"/Configuration")?.Attributes?.GetNamedItem("RootFolderId");
        XmlNode? documentRootNode = configurationDoc.SelectSingleNode(@"/Configuration/DataRoot");
        if (defaultNode is not null && documentRootNode is not null)
        {
            rootNodeName = defaultNode.Value;
            return true;
        }
        else
        {
            rootNodeName = null;
            return false;
        }
    }

    /// <summary>
    /// Values that do not parse as integers, such as ids that are already GUIDs, are left
    /// unchanged. Setting Value edits the attribute in place in the loaded document.
    /// </summary>
    private void ConvertId(XmlNode? node, XmlDocument? configurationMappingDoc, string defaultRootNodeName)
    {
        if (node is not null && int.TryParse(node.Value, out int valueId))
        {
            string? keyId = GetKeyId(configurationMappingDoc, valueId, defaultRootNodeName);
            if (keyId is not null)
            {
                node.Value = keyId;
            }
        }
    }
}
