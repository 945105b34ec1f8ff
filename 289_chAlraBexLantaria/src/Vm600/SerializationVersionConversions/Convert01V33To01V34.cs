using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    /// Upgrades a document from format 1.33 to 1.34 by setting the power option on PPS and RICS
    /// domains.
    /// </summary>
    class Convert01V33To01V34 : GenericXmlUpgrade
    {
        public Convert01V33To01V34()
            : base(GlobalProvider.PackageId, new Version(1, 33), new Version(1, 34), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Union removes duplicates, so a domain returned by both queries is visited only once.
            var ricsAndPps =
                SerializationConversionHelper.GetObjects(document, XmlPpsDomain.NodeType)
                .Union(SerializationConversionHelper.GetObjects(document, XmlRicsDomain.NodeType));

            foreach (var monDomain in ricsAndPps)
            {
                // Follows the value-reference collection, then its Current transmission entry,
                // then that entry's value reference; a missing step anywhere yields null.
                XAttribute valueReference =
                        monDomain
                        .ObjectNode
                        .Elements(XmlObjectCol)
                        .FirstOrDefault(
                            e => e.Attribute(LantariaProperty.SemanticType)?.Value == XmlObjectValueReference
                        )?.Elements(XmlObjectCol)
                        .FirstOrDefault(
                            e => e.Attribute(LantariaProperty.SemanticContext)?.Value == TransmissionType.Current.ToString()
                        )?.Elements(XmlObjectRef)?.FirstOrDefault(e => e?.Attribute(LantariaProperty.SemanticType)?.Value == XmlObjectValueReference)?.Attribute(LantariaProperty.ObjectValueReference);

                if (valueReference !=null)
                {
                    // The previous value is overwritten whatever it was.
                    valueReference.Value = PowerOption.ModularPower.ToString();
                }
            }

            return document;
        }
    }
}
