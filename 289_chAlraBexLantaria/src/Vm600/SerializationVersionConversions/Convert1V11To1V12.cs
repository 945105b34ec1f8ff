/*
 * Upgrades a document from version 1.11 to 1.12 by adding a Temperature1StVal list property with
 * the value "60; 60" to XmlObject nodes. A node qualifies only if it carries both an
 * XmlPhysicalValue3 and a TemperatureTargetWarningTemperature property, and its XmlPhysicalValue3
 * node type is not eNotMeasuredValue. Matching nodes are collected first, and all additions are
 * applied in one call.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    ///     From version 1.11 to 1.12
    /// </summary>
    /// <remarks>MeasurementSetup for temperature target is filled with defaut temperature node value.</remarks>
    internal class Convert1V11To1V12 : GenericXmlUpgrade
    {
        public Convert1V11To1V12()
            : base(GlobalProvider.PackageId, new(1, 11), new(1, 12), DoUpdate) { }

        private static System.Xml.Linq.XDocument DoUpdate(System.Xml.Linq.XDocument document)
        {
            var setNewTempValue = new List<XmlObjectModification>();
            var targetsNode = "XmlPhysicalValue3";
            var temperaturesNode = "TemperatureTargetWarningTemperature";

            // Only the two named properties are requested, and they are all the filter below
            // inspects.
            var tableToConvert =
                document.GetObjects(
                    "XmlObject",
                    propertiesToInclude: new List<string> { targetsNode, temperaturesNode });

            foreach (var temps in tableToConvert)
            {
                // An object that lacks either property, or whose target is eNotMeasuredValue, gets
                // no modification. The new property is addressed through that object's
                // NodeIdentifier.
                if (temps.ObjectByName.TryGetValue(targetsNode, out var chTarget)
                    && !chTarget.NodeType.Equals("eNotMeasuredValue")
                    && temps.ObjectByName.TryGetValue(temperaturesNode, out _))
                    setNewTempValue.Add(
                        new XmlObjectNewPropertyModification(
                            "XmlObject",
                            new XmlProperty("Temperature1StVal", "List", "60; 60"),
                            temps.NodeIdentifier,
                            true));
            }

            document.ApplyObjectModifications(setNewTempValue);

            return document;
        }
    }
}
