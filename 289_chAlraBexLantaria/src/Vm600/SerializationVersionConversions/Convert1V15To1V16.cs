using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

// ReSharper disable once StringLiteralTypo
namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    ///     From version 1.15 to 1.16
    /// </summary>
    /// <remarks>
    ///     Update the "Measure Gap" values in the database to insert the symbol, change XmlObjectNodeType"
    ///     from "XmlProperty" to "XmlObject" because "XmlProperty" is not a true instance of the
    ///     XmlProperty class (it's being manually read from the saved file without calling from_xml),
    ///     and change its identifier from "idwMeasureGap" to "_Remonee_component_idwMesureGap" to conserve
    ///     the link to the calibration points.
    /// </remarks>
    internal class Convert1V15To1V16 : GenericXmlUpgrade
    {
        public Convert1V15To1V16()
            : base(GlobalProvider.PackageId, new(1, 15), new(1, 16), DoUpdate) { }

        private static XDocument DoUpdate(XDocument document)
        {
            // The calibration point line and the two objects identified by GUID are changed to
            // XmlObject nodes; then Identifier is set on the calibration line.
            var modifications = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification(
                    "SensorGapCalibrationPointLine1", "XmlObject", null),
                new XmlObjectNodeTypeModification(
                    "{E5BB0DB4-2357-47CA-87EA-152E8441CFCE}.2", "XmlObject", null),
                new XmlObjectNodeTypeModification(
                    "{1941EB27-1C27-42D1-8009-BF1A60D2E55B}", "XmlObject", null),
                new XmlObjectNewPropertyModification(
                    "SensorGapCalibrationPointLine1",
                    new XmlProperty(
                        "Identifier",
                        "String",
                        "_Remonee_component_idwMesureGap"),
                    null,
                    false),
            };

            document.ApplyObjectModifications(modifications);

            return document;
        }
    }
}
