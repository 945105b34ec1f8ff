/*
 * Upgrades standard-package documents from 3.16 to 3.17 with one property-value modification on
 * the Relay property of MappingRelayToSensor objects. A Relay value of CategoryStandardSensorsGuid
 * is rewritten to Mod11SensorsBearingFailAmpEnvGuid, and the modification is applied through the
 * shared helper.
 */
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V16To3V17 : GenericXmlUpgrade
{
    public Convert3V16To3V17()
        : base(PackageIdentifier.Standard, new Version(3, 16), new Version(3, 17), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        var modifications = new List<XmlObjectModification>
        {
            new XmlObjectPropertyValueModification(nameof(MappingRelayToSensor), KnownXmlStrings.RELAY,
                                                   SerializationIdHelper.CategoryStandardSensorsGuid,
                                                   SerializationIdHelper.Mod11SensorsBearingFailAmpEnvGuid)
        };

        SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        return document;
    }
}
