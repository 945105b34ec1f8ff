/*
 * Upgrades stored XML from format 1.34 to 1.35 by applying three node-type modifications in a
 * single SerializationConversionHelper call, each pairing two type names with a null third
 * argument. The same document instance is returned, so the changes must be made in place.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    class Convert01V34To01V35 : GenericXmlUpgrade
    {
        public Convert01V34To01V35()
            : base(GlobalProvider.PackageId, new Version(1, 34), new Version(1, 35), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            var changes = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification("HoldInfo", "AnalogInputConnection", null),
                new XmlObjectNodeTypeModification("AlertInfo", "AnalogInputScalingResult", null),
                new XmlObjectNodeTypeModification("ConfiguredFlags", "AlertSensor", null)
            };

            SerializationConversionHelper.ApplyObjectModifications(document, changes);

            return document;
        }
    }
}
