/*
 * Upgrades a document from version 1.14 to 1.15 by applying six modifications in one call,
 * covering three object and property name pairs around XmlPhysicalValueFormatter2. Three entries
 * pass eFrequencyUnit to XmlObjectPropertyTypeModification for those pairs. The other three
 * rewrite the stored values of the same pairs through GetNewValue.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    ///     From version 1.14 to 1.15
    /// </summary>
    /// <remarks>
    ///     Update the current db so there is no mismatch when custom unit symbols start to contain a colon
    ///     that would be interpreted as additional dimensionless unit by the new unit manager.
    /// </remarks>
    internal class Convert1V14To1V15 : GenericXmlUpgrade
    {
        public Convert1V14To1V15()
            : base(GlobalProvider.PackageId, new(1, 14), new(1, 15), DoUpdate) { }

        private static XDocument DoUpdate(XDocument document)
        {
            // The type entries and the value entries address the same three pairs, so each
            // location receives both changes.
            var modifications = new List<XmlObjectModification>
            {
                new XmlObjectPropertyTypeModification(
                    "XmlFormatterMapping",
                    "XmlFormatterMapping.XmlPhysicalValueFormatter2",
                    "eFrequencyUnit",
                    null),
                new XmlObjectPropertyTypeModification(
                    "XmlPhysicalValueFormatter2",
                    "XmlPhysicalValueFormatter2",
                    "eFrequencyUnit",
                    null),
                new XmlObjectPropertyTypeModification(
                    "XmlPhysicalValueFormatter2",
                    "XmlBaseFormatter",
                    "eFrequencyUnit",
                    null),
                new XmlObjectPropertyValueModification(
                    "XmlFormatterMapping",
                    "XmlFormatterMapping.XmlPhysicalValueFormatter2",
                    GetNewValue),
                new XmlObjectPropertyValueModification(
                    "XmlPhysicalValueFormatter2",
                    "XmlPhysicalValueFormatter2",
                    GetNewValue),
                new XmlObjectPropertyValueModification(
                    "XmlPhysicalValueFormatter2",
                    "XmlBaseFormatter",
                    GetNewValue),
            };

            document.ApplyObjectModifications(modifications);

            return document;
        }

        /// <summary>
        /// Inserts eComponentSpecific as a new middle field, so "12.5;Hz" becomes
        /// "12.5;eComponentSpecific;Hz". Fields after the second are dropped, and a value without
        /// ';' throws IndexOutOfRangeException at values[1].
        /// </summary>
        private static string GetNewValue(string oldValue)
        {
            var values = oldValue.Split(';');
            return values[0] + ";eComponentSpecific;" + values[1];
        }
    }
}
