/*
 * Builds the ordered chain of steps that lifts a saved OpcServer configuration from version 1.0 to
 * 2.2. Each step's target version is the next step's source, so a document at any listed version
 * can go through the remaining steps in turn. Two steps are custom XML rewrites, one applies an
 * embedded XSLT and one renames a property. The XML rewrites turn the XDocument into an
 * XmlDocument so they can use XPath with the shared Lantaria namespace manager, change the tree in
 * place and then convert back.
 */
#region Imports

using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.OServer.Common;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

#endregion

namespace ch.AlraBex.Lantaria.OpcServer.Configuration;

internal static class SerializationVersionConversions
{
    private const string PACKAGE_NAME = "OpcServer";

    /// <summary>
    /// Turns the Value and Key children of key/value entries into new Setting and Gap elements; the
    /// rest of the document is left as it was.
    /// </summary>
    private static XDocument Convert1V0To1V1(XDocument document)
    {
        var xmlDoc = document.ToXmlDocument();
        var namespaceManager = LantariaSerializationVersionConversions.CreateNamespaceManager(xmlDoc);

        // 1.0 -> 1.1
        var nodes = xmlDoc.SelectNodes("//a2:ConfigurationElement[not(@i:nil = 'true')]", namespaceManager);
        if (nodes != null)
        {
            // The XPath filter skips ConfigurationElement nodes that are marked nil, so only
            // elements with content are visited.
            foreach (XmlNode node in nodes)
            {
                var pointNodes = node.SelectNodes("//a2:Values[not(@i:nil = 'true')]/a2:KeyValueOfPointIdentifierCommonValuesASu7yBTZl", namespaceManager);
                if (pointNodes != null)
                {
                    foreach (XmlNode keyValueNode in pointNodes)
                    {
                        // Both texts are read before any child is removed. For example, an entry
                        // whose Key is 5 and whose Value is x ends with a Setting of x and a Gap
                        // of 5, both appended at the end.
                        string oldCommon = null;
                        string oldSelfMonitoring = null;
                        var commonNode = keyValueNode.SelectSingleNode("a2:Value", namespaceManager);
                        if (commonNode != null)
                            oldCommon = commonNode.InnerText;

                        var selfMonitoringNode = keyValueNode.SelectSingleNode("a2:Key", namespaceManager);
                        if (selfMonitoringNode != null)
                            oldSelfMonitoring = selfMonitoringNode.InnerText;

                        if (oldCommon != null)
                        {
                            // CreateElement with a bare name makes an element with no namespace,
                            // unlike the a2-prefixed elements around it.
                            var setting = xmlDoc.CreateElement("Setting");
                            setting.InnerText = oldCommon;
                            keyValueNode.AppendChild(setting);
                            keyValueNode.RemoveChild(commonNode);
                        }

                        if (oldSelfMonitoring != null)
                        {
                            var gap = xmlDoc.CreateElement("Gap");
                            gap.InnerText = oldSelfMonitoring;
                            keyValueNode.AppendChild(gap);
                            keyValueNode.RemoveChild(selfMonitoringNode);
                        }
                    }
                }

                // Relative to node, so each ConfigurationElement match covers only its own
                // entries.
                var entitiesNode = node.SelectNodes(".//a2:Entities[not(@i:nil = 'true')]/a2:KeyValueOfuint32MSZp=_ID", namespaceManager);
                if (entitiesNode != null)
                {
                    foreach (XmlNode keyValueNode in entitiesNode)
                    {
                        string oldCommon = null;
                        string oldSelfMonitoring = null;
                        var valueNode = keyValueNode.SelectSingleNode("a2:Value", namespaceManager);
                        if (valueNode != null)
                            oldCommon = valueNode.InnerText;

                        var keyNode = keyValueNode.SelectSingleNode("a2:Key", namespaceManager);
                        if (keyNode != null)
                            oldSelfMonitoring = keyNode.InnerText;

                        if (oldCommon != null)
                        {
                            var setting = xmlDoc.CreateElement("Setting");
                            setting.InnerText = oldCommon;
                            keyValueNode.AppendChild(setting);
                            keyValueNode.RemoveChild(valueNode);
                        }

                        if (oldSelfMonitoring != null)
                        {
                            var gap = xmlDoc.CreateElement("Gap");
                            gap.InnerText = oldSelfMonitoring;
                            keyValueNode.AppendChild(gap);
                            keyValueNode.AppendChild(keyNode);
                        }
                    }
                }
            }
        }


        return xmlDoc.ToXDocument();
    }
    /// <summary>
    /// Renames the i:type attribute of the Values, Entities and OtherEntities children of the first
    /// ConfigurationElement. The null-conditional calls leave the document unchanged when that
    /// element or a child is missing.
    /// </summary>
    private static XDocument Convert2V1To2V2(XDocument document)
    {
        var xmlDoc = document.ToXmlDocument();

        var namespaceManager = LantariaSerializationVersionConversions.CreateNamespaceManager(xmlDoc);
        var configuration = xmlDoc.SelectSingleNode("//a2:ConfigurationElement", namespaceManager);
        var values = configuration?.SelectSingleNode("a2:Values", namespaceManager);
        if (values?.Attributes != null)
            values.Attributes["i:type"].Value = "VmViewConfiguration";

        var entities = configuration?.SelectSingleNode("a2:Entities", namespaceManager);
        if (entities?.Attributes != null)
            entities.Attributes["i:type"].Value = "ArrayOfKeyValueOfPointIdentifierCommonValues";

        var otheEntities = configuration?.SelectSingleNode("a2:OtherEntities", namespaceManager);
        if (otheEntities?.Attributes != null)
            otheEntities.Attributes["i:type"].Value = "ArrayOfKeyValueOfuint32MSZp";

        return xmlDoc.ToXDocument();
    }

    /// <summary>
    /// The order of the list runs from 1.0 to 2.2. The 1.1 to 2.0 step reads its stylesheet from a
    /// resource embedded in this assembly and is given the Standard package identifier together
    /// with version 2.0.
    /// </summary>
    public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
    {
        return new List<IPackageUpgrade>
        {
            new GenericXmlUpgrade(OpcServerGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), Convert1V0To1V1),
            new XsltUpgrade(OpcServerGlobalProvider.PackageId, new Version(1, 1), new Version(2, 0),
                Assembly.GetExecutingAssembly(), "OpcServerCommon.Configuration.Upgrade_1_2.xsl", 
                new List<Tuple<PackageIdentifier, Version>> { new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(2, 0)) }),
            new PropertyRenamingUpgrade(OpcServerGlobalProvider.PackageId, new Version(2, 0), new Version(2, 1), 
                BuildPropertiesChangesListFor2_1()),
            new GenericXmlUpgrade(OpcServerGlobalProvider.PackageId, new Version(2, 1), new Version(2, 2), Convert2V1To2V2)
        };
    }

    /// <summary>
    /// Holds a single rename entry for the 2.0 to 2.1 step, built from TimeSynchronization, Status
    /// and a list that contains CreationTimestampUtc.
    /// </summary>
    private static List<PropertyRenamingUpgrade.PropertyRenameInfo> BuildPropertiesChangesListFor2_1()
    {
        var result = new List<PropertyRenamingUpgrade.PropertyRenameInfo>();

        result.Add(new PropertyRenamingUpgrade.PropertyRenameInfo("TimeSynchronization", "Status", new List<string> { "CreationTimestampUtc" }));

        return result;
    }
}
