/*
 * Upgrades a stored XML document of this package from format 1.30 to 1.31 by retyping four
 * properties under ProbeDomainParameters and Adjustments to System.Double. DoUpdate lists the
 * changes and hands them to SerializationConversionHelper.ApplyObjectModifications. It then
 * returns the same document instance, so the edit must happen in place.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Xml.Linq;


namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    class Convert01V30To01V31 : GenericXmlUpgrade
    {
        /// <summary>
        /// The 1.31 target matches the source version of Convert01V31To01V32, which keeps the
        /// upgrade steps chained.
        /// </summary>
        public Convert01V30To01V31()
            : base(GlobalProvider.PackageId, new Version(1, 30), new Version(1, 31), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            var changes = new List<XmlObjectModification>
            {
               new XmlObjectPropertyTypeModification("ProbeDomainParameters", "Adjustments", "Gap", "System.Double"),
               new XmlObjectPropertyTypeModification("ProbeDomainParameters", "Adjustments", "Scale", "System.Double"),
               new XmlObjectPropertyTypeModification("ProbeDomainParameters", "Adjustments", "Linearity", "System.Double"),
               new XmlObjectPropertyTypeModification("ProbeDomainParameters", "Adjustments", "Pcnom", "System.Double")
            };

            SerializationConversionHelper.ApplyObjectModifications(document, changes);

            return document;
        }
    }
}
