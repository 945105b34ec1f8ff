/*
 * Upgrades stored XML from format 1.31 to 1.32 with one node-type modification that pairs
 * SensorEnumerationDomain with MonitoringServiceEnumerationDomain. The document is edited through
 * SerializationConversionHelper and returned as the same instance.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    class Convert01V31To01V32 : GenericXmlUpgrade
    {
        public Convert01V31To01V32()
            : base(GlobalProvider.PackageId, new Version(1, 31), new Version(1, 32), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            var changes = new List<XmlObjectModification>
            {
               new XmlObjectNodeTypeModification("SensorEnumerationDomain", "MonitoringServiceEnumerationDomain", null)
            };

            SerializationConversionHelper.ApplyObjectModifications(document, changes);

            return document;
        }
    }
}
