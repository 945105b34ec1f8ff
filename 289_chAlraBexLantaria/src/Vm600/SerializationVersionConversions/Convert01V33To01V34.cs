/*
 * Upgrades stored XML from format 1.33 to 1.34 by setting the current transmission type of PPS and
 * RICS domains to ModularPowerOption. For each domain, DoUpdate walks a fixed path of nested
 * collections and objects and overwrites one attribute in place.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    class Convert01V33To01V34 : GenericXmlUpgrade
    {
        public Convert01V33To01V34()
            : base(GlobalProvider.PackageId, new Version(1, 33), new Version(1, 34), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Union merges both result sets into one sequence, dropping duplicates under the
            // element type's default equality.
            var ricsAndPps =
                SerializationConversionHelper.GetObjects(document, Vm600XmlUpgradeNames.PpsDomainNodeType)
                .Union(SerializationConversionHelper.GetObjects(document, Vm600XmlUpgradeNames.RicsDomainNodeType));

            foreach (var monDomain in ricsAndPps)
            {
                // Each step takes the first match, and ?. stops at the first missing level, so a
                // domain lacking any part of the path yields null and is skipped.
                XAttribute valueReference =
                        monDomain
                        .ObjectNode
                        .Elements(XmlCollection.COLLECTION)
                        .FirstOrDefault(
                            e => e.Attribute(Vm600XmlUpgradeNames.SemanticType)?.Value == Vm600XmlUpgradeNames.ObjectValueReference
                        )?.Elements(XmlCollection.COLLECTION)
                        .FirstOrDefault(
                            e => e.Attribute(Vm600XmlUpgradeNames.SemanticContext)?.Value == Vm600XmlUpgradeNames.CurrentTransmissionType
                        )?.Elements(XmlObject.OBJECT)?.FirstOrDefault(e => e?.Attribute(Vm600XmlUpgradeNames.SemanticType)?.Value == Vm600XmlUpgradeNames.ObjectValueReference)?.Attribute(Vm600XmlUpgradeNames.ObjectValueReference);

                if (valueReference !=null)
                {
                    // The old value is overwritten whatever it was.
                    valueReference.Value = Vm600XmlUpgradeNames.ModularPowerOption;
                }
            }

            return document;
        }
    }
}
