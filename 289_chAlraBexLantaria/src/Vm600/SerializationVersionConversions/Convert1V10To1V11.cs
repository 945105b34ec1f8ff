/*
 * Upgrades a serialized document from version 1.10 to 1.11 by handing DoUpdate to the
 * GenericXmlUpgrade base, together with the package id and both version numbers. DoUpdate builds a
 * list of value modifications for the RmsFilter.FilterType property of XmlObject nodes and applies
 * it in a single call.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    ///     From version 1.10 to 1.11
    /// </summary>
    /// <remarks>RMS filter type was renamed from "eUncalibratedLowPass" to "eRMSIntegration"</remarks>
    internal class Convert1V10To1V11 : GenericXmlUpgrade
    {
        /// <summary>
        /// The version pair 1.10 and 1.11 given to the base identifies which upgrade step this
        /// class performs.
        /// </summary>
        public Convert1V10To1V11()
            : base(GlobalProvider.PackageId, new(1, 10), new(1, 11), DoUpdate) { }

        private static System.Xml.Linq.XDocument DoUpdate(System.Xml.Linq.XDocument document)
        {
            var oldRmsFilterType = new List<XmlObjectModification>()
            {
                new XmlObjectPropertyValueModification(
                    "XmlObject",
                    "RmsFilter.FilterType",
                    "eUncalibratedLowPass",
                    "CurveFilterType",
                    "eRMSIntegration",
                    null),
                new XmlObjectPropertyValueModification(
                    "XmlObject",
                    "RmsFilter.FilterType",
                    "eUncalibratedLowPass",
                    "CurveFilterType",
                    "eLowPass",
                    null)
            };
            document.ApplyObjectModifications(oldRmsFilterType);

            return document;
        }
    }
}
