/*
 * Upgrades a stored XML document from format 1.0 to 1.1 by deleting every m_safetyStatusList
 * element that has no direct m_safetyStatusByUid child, working on an XmlDocument copy and
 * converting it back to an XDocument.
 */
using System;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

internal class Convert1V0To1V1 : GenericXmlUpgrade
{
    public Convert1V0To1V1() :
        base(GlobalProvider.PackageId, new Version(1, 0),
            new Version(1, 1), DoUpdate)
    {

    }

    private static System.Xml.Linq.XDocument DoUpdate(System.Xml.Linq.XDocument document)
    {
        var xmlDoc = document.ToXmlDocument();

        var nodeList = xmlDoc.SelectNodes("//m_safetyStatusList");

        if (nodeList != null)
        {
            // The matches are copied into a list first, so removing nodes does not disturb the
            // loop.
            foreach (XmlNode safetyItemNode in nodeList.Cast<XmlNode>().ToList())
            {
                var safetyItemList = safetyItemNode.SelectNodes("m_safetyStatusByUid");

                // The ?. makes the comparison false when SelectNodes returns null, so such a node
                // is kept. Only a list with zero entries is removed.
                if (safetyItemList?.Count == 0)
                {
                    safetyItemNode.ParentNode?.RemoveChild(safetyItemNode);
                }
            }
        }

        return xmlDoc.ToXDocument();

    }
}
