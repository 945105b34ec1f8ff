/*
 * Upgrades documents from 1.39 to 1.40 by adding the same DomainParameters property entry to the
 * standard and SIL compact flux-density measurement chain configurations. It applies both
 * modifications in one helper call and returns the same document.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    public class Convert01V39To01V40 : GenericXmlUpgrade
    {
        public Convert01V39To01V40()
            : base(GlobalProvider.PackageId, new Version(1, 39), new Version(1, 40), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Shared by the two modifications below; the second entry differs only in the chain
            // node type.
            var property = new XmlProperty("DomainParameters", "SlaveBlock", "Standard");
            var modifications = new List<XmlObjectModification>()
                {
                    new XmlObjectNewPropertyModification("VM600.MeasurementChain.Mpc4g2CompactFluxDensityMeasurementChainConfiguration", property),
                    new XmlObjectNewPropertyModification("VM600.MeasurementChain.Mpc4g2SilCompactFluxDensityMeasurementChainConfiguration", property),
                };
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }
    }
}
