/*
 * Upgrades a configuration XML document from version 1.0 to 1.1 by replacing each conv:convert.new
 * element with a nested conv:store.command structure. The constructor hands the base
 * GenericXmlUpgrade the mapping package identifier, the origin and target versions, the conversion
 * function and an empty list of package/version pairs. ExecuteConversion edits an XmlDocument copy
 * node by node and converts it back. For each node, ExtractConfigurationIdentifier derives an
 * identifier from the node's encoded lantaria:objectid value, and both that identifier and the raw
 * value go into the new metadata elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Client.Configuration {

    public class Convert1V0To1V1 : GenericXmlUpgrade {

        public Convert1V0To1V1(PackageIdentifier configurationMappingPackageIdentifier) : base(
            configurationMappingPackageIdentifier,
            new Version(1, 0), // origin version
            new Version(1, 1), // target version
            ExecuteConversion,
            new List<Tuple<PackageIdentifier, Version>>() {
            }) {

        }

        private static XDocument ExecuteConversion(XDocument document) {
            XmlDocument xmlDocument = document.ToXmlDocument();
            // Matches convert.new elements that are direct children of a data.universal element
            // anywhere in the document; the loop first copies the matches into a List so that
            // removing nodes cannot disturb the iteration.
            XmlNodeList newConvertNodeList = xmlDocument.SelectNodes("//conv:data.universal.lantaria.alrabex.ch/conv:convert.new");

            // convert old to new convert
            foreach (XmlNode oldConvert in newConvertNodeList.Cast<XmlNode>().ToList()) {
                // The parent is captured up front because the old node is detached from it at the
                // end of the iteration.
                XmlNode convertParentNode = oldConvert.ParentNode;
                // The element must carry lantaria:objectid; if it does not, the indexer yields
                // null and the conversion fails with an exception.
                String configValue = oldConvert.Attributes["lantaria:objectid"].Value;
                // Both the derived identifier and the raw encoded value are kept: the first goes
                // into the inner metadata element, the second into the outer one.
                String configIdentifier = ExtractConfigurationIdentifier(configValue);

                // <conv:store.command>
                //   <conv:equipment.related.new.equipment lantaria:location="$(target)">
                //   </conv:equipment.related.new.equipment>
                // </conv:store.command>

                XmlElement newStoreCommand = xmlDocument.CreateElement("conv:store.command");
                newStoreCommand.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:location", "lantaria:objectid"));
                newStoreCommand.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:objectid", "conv:store.command"));

                XmlElement newEquipmentRelatedNewEquipment = xmlDocument.CreateElement("conv:equipment.related.new.equipment");
                newEquipmentRelatedNewEquipment.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:location", "$(target)"));
                newStoreCommand.AppendChild(newEquipmentRelatedNewEquipment);

                XmlElement newData1 = xmlDocument.CreateElement("fmts:data");
                newEquipmentRelatedNewEquipment.AppendChild(newData1);

                XmlElement dataStoreCommand = xmlDocument.CreateElement("conv:store.command");
                dataStoreCommand.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:location", "fmts:data"));
                dataStoreCommand.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:objectid", "$(source)"));
                // Resulting nesting is store.command > equipment.related.new.equipment > fmts:data
                // > store.command > fmts:metadata(identifier), with a second fmts:metadata holding
                // the raw value added beside the inner store.command.
                newData1.AppendChild(dataStoreCommand);

                // old
                // <conv:convert.new lantaria:location="$(target)">
                //   <fmts:data lantaria:location="fmts:data"></fmts:data>
                // </conv:convert.new>

                XmlElement newMetaDataParameter = xmlDocument.CreateElement("fmts:metadata");
                newMetaDataParameter.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:location", "fmts:metadata"));
                newMetaDataParameter.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:objectid", configIdentifier));
                newMetaDataParameter.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:type", "diagnosis.id:metadata"));
                dataStoreCommand.AppendChild(newMetaDataParameter);

                XmlElement newConfigurationParameter = xmlDocument.CreateElement("fmts:metadata");
                newConfigurationParameter.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:location", "lantaria:objectid"));
                newConfigurationParameter.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:objectid", configValue));
                newConfigurationParameter.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "lantaria:type", "diagnosis.id:metadata"));
                newData1.AppendChild(newConfigurationParameter);

                // Appending before removing puts the replacement at the end of the parent's
                // children, not in the old element's position.
                convertParentNode.AppendChild(newStoreCommand);
                convertParentNode.RemoveChild(oldConvert);
            }

            return xmlDocument.ToXDocument();
        }

        private static string ExtractConfigurationIdentifier(string config) {
            // The decoded text must itself be XML; otherwise XDocument.Parse throws.
            string xml = Base64.Decode(config);
            var xDocument = XDocument.Parse(xml);

            // Takes the first data.universal element whose objectid equals conv:convert.1.0.43.0,
            // then its first fmts:metadata descendant whose location is lantaria:location, and
            // returns that element's objectid; First throws InvalidOperationException when either
            // match is absent.
            return xDocument.Descendants("conv:data.universal.lantaria.alrabex.ch")
               .First(e => e.Attribute("lantaria:objectid")?.Value == "conv:convert.1.0.43.0")
               .Descendants("fmts:metadata")
               .First(e => e.Attribute("lantaria:location")?.Value == "lantaria:location").Attribute("lantaria:objectid").Value;
        }
    }
}
