/*
 * Upgrades a standard-package XML configuration from version 3.29 to 3.30. It builds a list of
 * object modifications for three component element types and hands the list to the shared
 * conversion helper in a single call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
    internal class Convert03V29To03V30 : GenericXmlUpgrade
    {
        /// <summary>
        /// Hands DoUpdate to the base class as the update delegate, along with the package
        /// identifier and the source and target versions 3.29 and 3.30.
        /// </summary>
        public Convert03V29To03V30()
            : base(PackageIdentifier.Standard, new Version(3, 29), new Version(3, 30), DoUpdate)
        {
        }
        private static XDocument DoUpdate(XDocument document)
        {
            // Each entry names the element type it targets and carries its PropertyInfo triples;
            // the FrontendConfigurationComponent and CustomGenericTransducerConfigurationComponent
            // entries use the same update class with different property sets.
            List<XmlObjectModification> objectsToModify = new List<XmlObjectModification>
            {
                new GalvanicSeparatorConfigurationComponentUpdate(
                    "GalvanicSeparatorConfigurationComponent",
                    new PropertyInfo("OutputFrequency","OutputFrequencyInHertz","Lantaria.Mathematical.Frequency"),
                    new PropertyInfo("InputFrequency","InputFrequencyInHertz","Lantaria.Mathematical.PeriodicTime"),
                    new PropertyInfo("OutputPeriodSeconds","Value","Lantaria.Mathematical.Frequency"),
                    new PropertyInfo("InputPeriodSeconds","Value","Lantaria.Mathematical.PeriodicTime")
                    ),
                new TransducerConfigurationComponentUpdate(
                    "FrontendConfigurationComponent",
                    new PropertyInfo("OutputFrequency","OutputFrequencyInHertz","Lantaria.Mathematical.Frequency"),
                    new PropertyInfo("InputFrequency","Value","Lantaria.Mathematical.PeriodicTime"),
                    new PropertyInfo("InputBandwidth","BandwidthIndex","Lantaria.Mathematical.BandwidthIndex.EnWithOffset:1|ExWithOffset:2|EnWithoutOffset:5|ExWithoutOffset:6")
                    ),
                new TransducerConfigurationComponentUpdate(
                    "CustomGenericTransducerConfigurationComponent",
                    new PropertyInfo("InputBandwidth","BandwidthIndex","Lantaria.Mathematical.BandwidthIndex.EnWithOffset:1")
                    )
            };
            // The same XDocument instance is returned, so the result is whatever
            // ApplyObjectModifications has done to it.
            SerializationConversionHelper.ApplyObjectModifications(document, objectsToModify);
            return document;
        }
    }
}
