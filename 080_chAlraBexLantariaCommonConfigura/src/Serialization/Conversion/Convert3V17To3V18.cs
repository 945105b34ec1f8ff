/*
 * Upgrades standard-package documents from 3.17 to 3.18 with two property-name modifications that
 * rename the KnownXmlStrings.DESCRIPTION property to SERIAL_NUMBER. One applies to
 * CustomMeasurementCard objects and one to CustomAsset objects; only these two object types are
 * named.
 */
using System.Xml.Linq;
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

public class Convert3V17To3V18 : GenericXmlUpgrade
{
    public Convert3V17To3V18()
        : base(PackageIdentifier.Standard, new Version(3, 17), new Version(3, 18), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        var modifications = new List<XmlObjectModification>
        {
            new XmlObjectPropertyNameModification(nameof(CustomMeasurementCard),
                                                  KnownXmlStrings.DESCRIPTION, KnownXmlStrings.SERIAL_NUMBER),
            new XmlObjectPropertyNameModification(nameof(CustomAsset),
                                                  KnownXmlStrings.DESCRIPTION, KnownXmlStrings.SERIAL_NUMBER)
        };

        SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        return document;
    }
}
