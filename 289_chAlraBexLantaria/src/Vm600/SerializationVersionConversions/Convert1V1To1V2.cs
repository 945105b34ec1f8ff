/*
 * Upgrades format 1.1 to 1.2 by appending, under every m_acquisitionByDataNames element, a new
 * child of the same name typed ProcessingModel. Each new child's content comes from a resource
 * template whose {0} placeholders are filled with fresh Guids.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

internal class Convert1V1To1V2 : GenericXmlUpgrade
{
    public Convert1V1To1V2() :
        base(GlobalProvider.PackageId, new Version(1, 1),
            new Version(1, 2), DoUpdate)
    {

    }

    private static System.Xml.Linq.XDocument DoUpdate(System.Xml.Linq.XDocument document)
    {
        var xmlDoc = document.ToXmlDocument();

        var nodeList = xmlDoc.SelectNodes("//m_acquisitionByDataNames");

        // Template markup; each "{0}" in it becomes a Guid for each inserted object.
        var replacementString = Convert01V01To01V02Resources.AddedProcessing;

        if (nodeList != null)
        {
            foreach (XmlNode acquisitionContainerObjectNode in nodeList)
            {
                // The match evaluator runs once per match, so every placeholder in every copy gets
                // a different Guid, not one shared value.
                var guid = Regex.Replace(replacementString, @"\{0\}",
                    match => Guid.NewGuid().ToString());
                var processingObject = xmlDoc.CreateElement("m_acquisitionByDataNames");
                processingObject.SetAttribute("Type", "ProcessingModel");
                processingObject.SetAttribute("NodeIdentifier", "_29");
                // Identifier is a further fresh Guid that is independent of the ones inside the
                // content.
                processingObject.SetAttribute("Identifier", Guid.NewGuid().ToString());
                // Assigning InnerXml parses the filled template as markup, so the resource must be
                // well-formed XML fragments.
                processingObject.InnerXml = guid;
                acquisitionContainerObjectNode.AppendChild(processingObject);
            }
        }

        return xmlDoc.ToXDocument();
    }
}
