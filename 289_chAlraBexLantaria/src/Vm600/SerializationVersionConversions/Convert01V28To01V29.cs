using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

public class Convert01V28To01V29 : GenericXmlUpgrade
{
    public Convert01V28To01V29()
        : base(GlobalProvider.PackageId, new Version(1, 28), new Version(1, 29), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        return document;
    }
}
