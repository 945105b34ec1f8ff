/*
 * Upgrades XML from version 1.1 to 1.2 by giving GenericXmlUpgrade a conversion and an empty
 * dependency list. For each node the XPath matches, an attribute holding Base64-encoded XML is
 * decoded to find a configuration Guid. That Guid and a fixed value are then written onto the
 * first matching node under the same parent. The document goes through XmlDocument so XPath can
 * edit it in place.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Client.Configuration
{
    public class Convert1V1To1V2 : GenericXmlUpgrade
    {
        public Convert1V1To1V2(PackageIdentifier configurationMappingPackageIdentifier)
            : base(configurationMappingPackageIdentifier, new Version(1, 1), new Version(1, 2), ExecuteConversion, new List<Tuple<PackageIdentifier, Version>>())
        {
        }

        private static XDocument ExecuteConversion(XDocument document)
        {
            XmlDocument xmlDocument = document.ToXmlDocument();

            // Queries and attribute names come from ResourceStrings ids. A node lacking the
            // attribute, or a parent with no matching node, ends in an exception.
            foreach (XmlNode includeNode in xmlDocument.SelectNodes(ResourceStrings.Get(8629)))
            {
                XmlNode parent = includeNode.ParentNode;
                Guid configId = ExtractConfigurationIdentifier(includeNode.Attributes[ResourceStrings.Get(8516)].Value);

                // Only the first match under the parent is updated.
                XmlNode optionalConfigurationNode = parent.SelectNodes(ResourceStrings.Get(8542)).Item(0);
                optionalConfigurationNode.Attributes[ResourceStrings.Get(8516)].Value = configId.ToString();

                optionalConfigurationNode.Attributes[ResourceStrings.Get(8494)].Value =
                    ResourceStrings.Get(8481);
            }

            return xmlDocument.ToXDocument();
        }

        private static Guid ExtractConfigurationIdentifier(string config)
        {
            // First throws InvalidOperationException when no element matches, and so does the
            // First below.
            XElement version30SettingsElement = XDocument.Parse(Base64.Decode(config)).Descendants(ResourceStrings.Get(8509)).First(
                e => e.Attribute(ResourceStrings.Get(8382))?.Value == ResourceStrings.Get(8369));
            string id = version30SettingsElement.Attribute(ResourceStrings.Get(8502)).Value;
            string machine = version30SettingsElement.Descendants().First(e => e.Attribute(ResourceStrings.Get(8349))?.Value == ResourceStrings.Get(8349))
                .Attribute(ResourceStrings.Get(8455)).Value;
            
            // A Guid id is returned unchanged. Otherwise a numeric id such as "42" with a
            // non-empty machine value goes to ConvertToGuid(machine, 42), and anything else
            // throws.
            if (Guid.TryParse(id, out Guid configGuid))
            {
                return configGuid;
            }
            
            if (int.TryParse(id, out int configurationId) && !string.IsNullOrEmpty(machine))
            {
                return IntegerToGuidHelper.ConvertToGuid(machine, configurationId);
            }

            throw new InvalidOperationException(ResourceStrings.Get(8473));
        }
    }
}
