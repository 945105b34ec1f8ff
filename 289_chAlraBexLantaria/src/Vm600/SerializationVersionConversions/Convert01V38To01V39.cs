/*
 * Upgrades documents from 1.38 to 1.39 by adding a DomainParameters property entry to the velocity
 * and acceleration measurement chain configurations. Both modifications share one property
 * instance and are applied in one helper call. The same document object is changed and then
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    public class Convert01V38To01V39 : GenericXmlUpgrade
    {
        private const string OBSERVATION_PERIOD_DEFAULT_VALUE = "2;Second";

        public Convert01V38To01V39()
            : base(GlobalProvider.PackageId, new Version(1, 38), new Version(1, 39), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // One property object is reused by both modifications, so changing it changes what is
            // added to both chain types.
            var property = new XmlProperty("DomainParameters", "SlaveBlock", "Standard");
            var modifications = new List<XmlObjectModification>()
                {
                    new XmlObjectNewPropertyModification("VM600.MeasurementChain.Mpc4g2VelocityMeasurementChainConfiguration", property),
                    new XmlObjectNewPropertyModification("VM600.MeasurementChain.Mpc4g2AccelerationMeasurementChainConfiguration", property),
                };
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }
    }
}
