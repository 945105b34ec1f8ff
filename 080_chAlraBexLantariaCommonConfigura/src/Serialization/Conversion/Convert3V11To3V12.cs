/*
 * Upgrades standard-package documents from version 3.11 to 3.12 with a single node-type
 * modification, from SensorOkCheckConfiguration to DefaultSensorOkCheckConfiguration. It is
 * applied through the shared conversion helper, and DoUpdate returns the same document instance it
 * received.
 */
using System.Xml.Linq;
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V11To3V12 : GenericXmlUpgrade
{
    public Convert3V11To3V12()
        : base(PackageIdentifier.Standard, new Version(3, 11), new Version(3, 12), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        var modifications = new List<XmlObjectModification>
        {
            new XmlObjectNodeTypeModification(
                nameof(SensorOkCheckConfiguration),
                nameof(DefaultSensorOkCheckConfiguration))
        };

        SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        return document;
    }
}
