/*
 * Upgrades standard-package documents from 3.15 to 3.16 with one modification. It turns the Relays
 * item collection of RelayGroup objects into a slot collection, passing the IndividualRelay type
 * name, and DoUpdate returns the document it was given.
 */
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V15To3V16 : GenericXmlUpgrade
{
    public Convert3V15To3V16()
        : base(PackageIdentifier.Standard, new Version(3, 15), new Version(3, 16), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        var modifications = new List<XmlObjectModification>
        {
            new XmlObjectItemCollectionToSlotCollectionModification(nameof(RelayGroup),
                                                                    nameof(RelayGroup.Relays),
                                                                    nameof(IndividualRelay))
        };
        SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        return document;
    }
}
