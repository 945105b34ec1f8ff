using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using System;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.OpcUa.SerializationVersionConversions;

internal class Convert1V0To1V1() : GenericXmlUpgrade(OpcUaGlobalProvider.PackageId, new(1, 0), new Version(1, 1), DoUpdate)
{
    private static XDocument DoUpdate(XDocument document)
    {
        return document;
    }
}
