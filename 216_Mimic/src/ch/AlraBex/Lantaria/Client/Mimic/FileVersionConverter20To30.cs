/*
 * Converts a version 2.0 project content stream to version 3.0. It loads the XML and turns each
 * integer "Id" element, and each child of every "node" element, into a GUID derived from the
 * archive's default root node name. It also replaces "Vib" with "Mvm" in node Type attributes and
 * returns the saved document as a new stream. The root node name comes from the archive's
 * configuration file, taken either from the Base64-encoded "Content" attributes of its
 * /root/config entries or, when there are none, from the file itself.
 */
using ch.AlraBex.Lantaria.FileVersionManagement;
using System.IO;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    internal class FileVersionConverter20To30 : IFileVersionConverter
    {
        private const string CONFIGURATION_FILENAME = "\\Content\\configuration.xml";

        public Version VersionFrom => new Version(2, 0);

        public Version VersionTo => new Version(3, 0);

        public Stream Convert(Rebex.IO.Compression.ZipArchive zipArchive, Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            // The name is looked up before any rewriting because every new id is derived from it;
            // if it cannot be found, the exception ends the conversion with nothing changed.
            var defaultRootNodeName = GetDefaultRootNodeName(zipArchive);
            foreach (XmlElement element in document.GetElementsByTagName("Id"))
            {
                ConvertElementId(element, defaultRootNodeName);
            }

            foreach (XmlElement element in document.GetElementsByTagName("node"))
            {
                var typeAttribute = element.Attributes["Type"];
                // Replaces every occurrence, so a type such as "VibSensor" becomes "MvmSensor".
                typeAttribute.Value = typeAttribute.Value.Replace("Vib", "Mvm");

                // Children whose text does not parse as an integer keep their text.
                foreach (XmlElement child in element.ChildNodes)
                {
                    ConvertElementId(child, defaultRootNodeName);
                }
            }

            var memoryStream = new MemoryStream();

            document.Save(memoryStream);
            memoryStream.Flush();

            return memoryStream;
        }

        private static string GetDefaultRootNodeName(Rebex.IO.Compression.ZipArchive zipArchive)
        {
            if (ArchiveHelper.TryExtractFile(zipArchive, CONFIGURATION_FILENAME, out var configurationStream))
            {
                var configurationDoc = new XmlDocument();
                configurationDoc.Load(configurationStream);
                configurationStream.Dispose();
                var configs = configurationDoc.SelectNodes("/root/config");
                if (configs != null)
                {
                    if (configs.Count > 0)
                    {
                        // Entries are tried in document order, and the first whose decoded content
                        // yields a name wins; if none does, control falls through to the
                        // exception.
                        foreach (var c in configs)
                        {
                            if (c is XmlNode { Attributes: not null } config &&
                                config.Attributes.GetNamedItem("Content") is { } content)
                            {
                                var rootContent =
                                    Base64.Decode(content
                                        .Value!);

                                using var rootContentStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(rootContent));
                                XmlDocument rootContentDoc = new XmlDocument();
                                rootContentDoc.Load(rootContentStream);
                                if (TryGetDefaultRootNodeName(rootContentDoc, out var rootNodeName))
                                {
                                    return rootNodeName!;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no config entries, the configuration file itself is read as the
                        // root content.
                        if (TryGetDefaultRootNodeName(configurationDoc, out var rootNodeName))
                        {
                            return rootNodeName!;
                        }
                    }
                }
            }
            throw new ApplicationException("Cannot retrieve the default root node name");
        }

        /// <summary>
        /// Succeeds only when /root/DeviceType has a "value" attribute and /root/Configuration
        /// exists, and returns that attribute's value.
        /// </summary>
        private static bool TryGetDefaultRootNodeName(XmlDocument configurationDoc, out string? rootNodeName)
        {
            var name = configurationDoc.SelectSingleNode("/root/DeviceType")?.Attributes?.GetNamedItem("value");
            var root = configurationDoc.SelectSingleNode("/root/Configuration");
            if (name != null && root != null)
            {
                rootNodeName = name.Value;
                return true;
            }

            rootNodeName = null;
            return false;
        }
        private static void ConvertElementId(XmlNode? node, string defaultRootNodeName)
        {
            // Only integer text is replaced; for example "42" becomes the GUID built from the root
            // node name and 42, written in XmlConvert's hyphenated form.
            if (node != null && int.TryParse(node.InnerText, out var oldId))
            {
                var newId = XmlConvert.ToString(IntegerToGuidHelper.ConvertToGuid(defaultRootNodeName, oldId));
                node.InnerText = newId;
            }
        }
    }

}
