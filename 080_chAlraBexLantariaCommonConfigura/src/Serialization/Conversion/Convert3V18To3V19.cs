/*
 * Upgrades standard-package documents from 3.18 to 3.19 by changing the declared type of six
 * properties to KnownXmlStrings.ENUM in one batch applied through the conversion helper.
 */
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V18To3V19 : GenericXmlUpgrade
{
    public Convert3V18To3V19()
        : base(PackageIdentifier.Standard, new Version(3, 18), new Version(3, 19), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        // The batch covers NORMSTATE on IndividualRelay, the undefined-state, sensor-ok and
        // regular mode properties on MachineState, and only the regular and sensor-ok mode
        // properties on CustomMachineState. The same properties on other types keep their type,
        // and the last argument is null in all six entries.
        var modifications = new List<XmlObjectModification>
        {
            new XmlObjectPropertyTypeModification(nameof(IndividualRelay), KnownXmlStrings.NORMSTATE,
                                                  KnownXmlStrings.ENUM, null),
            new XmlObjectPropertyTypeModification(nameof(MachineState),
                                                  KnownXmlStrings.UNDEFINED_STATE_MODE_NAME,
                                                  KnownXmlStrings.ENUM, null),
            new XmlObjectPropertyTypeModification(nameof(MachineState),
                                                  KnownXmlStrings.SENSOR_OK_MODE_NAME,
                                                  KnownXmlStrings.ENUM, null),
            new XmlObjectPropertyTypeModification(nameof(MachineState),
                                                  KnownXmlStrings.REGULAR_MODE_NAME,
                                                  KnownXmlStrings.ENUM, null),
            new XmlObjectPropertyTypeModification(nameof(CustomMachineState),
                                                  KnownXmlStrings.REGULAR_MODE_NAME,
                                                  KnownXmlStrings.ENUM, null),
            new XmlObjectPropertyTypeModification(nameof(CustomMachineState),
                                                  KnownXmlStrings.SENSOR_OK_MODE_NAME,
                                                  KnownXmlStrings.ENUM, null)
        };

        SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        return document;
    }
}
