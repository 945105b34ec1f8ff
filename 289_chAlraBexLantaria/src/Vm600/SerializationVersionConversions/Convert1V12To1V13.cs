/*
 * Upgrades a document from version 1.12 to 1.13 by running one custom modification over
 * MeasurePoint nodes that use the Mpc4FilterParameters script. For each such node it reads the
 * bandwidth settings from the ScriptParameterSet extension property of the node's parent. From
 * these it derives a high-pass cut-off of the form 20000 / 2^n and writes it into the node's
 * HighPassCutOff parameter as an invariant-culture string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    ///     From version 1.12 to 1.13
    /// </summary>
    /// <remarks>
    ///     MeasurePoint Script parameters values were adjusted to the new PhysicalValue definition of the
    ///     configured unit multiplier factor (for instance: small value steps inside large values, such as
    ///     equal steps in time that are representing different values in RPM).
    /// </remarks>
    internal class Convert1V12To1V13 : GenericXmlUpgrade
    {
        public Convert1V12To1V13()
            : base(GlobalProvider.PackageId, new(1, 12), new(1, 13), DoUpdate) { }

        private static XDocument DoUpdate(XDocument document)
        {
            var modifications = new List<XmlObjectModification>
            {
                new Mpc4BandwidthModification(),
            };

            document.ApplyObjectModifications(modifications);

            return document;
        }

        private class Mpc4BandwidthModification : XmlObjectModification
        {
            public Mpc4BandwidthModification()
                : base("MeasurePoint", null, null) { }

            public override void ApplyModification(XElement objectNode)
            {
                // Single throws if the node has no CustomScriptParameters entry or has more than
                // one. Nodes that use another script are left untouched.
                var scriptParameters = objectNode.Elements("ParameterValues").Single(e => e.Attribute("key").Value == "CustomScriptParameters");
                if (scriptParameters.Attribute("value").Value != "Mpc4FilterParameters")
                    return;

                var parentExtensionProperties = objectNode.Parent.Elements("ExtensionProperty").FirstOrDefault(e => e.Attribute("name").Value == "ScriptParameterSet");
                if (parentExtensionProperties == null)
                    return;

                // ConstantBandwidth and BandwidthParameter are read from the parent's parameter
                // set, not from this node. First throws if either one is missing.
                var constantBandwidth = bool.Parse(parentExtensionProperties.Elements("ParameterValues").First(e => e.Attribute("key").Value == "ConstantBandwidth").Attribute("value").Value);

                var bandwidthParam = parentExtensionProperties.Elements("ParameterValues").First(e => e.Attribute("key").Value == "BandwidthParameter");
                var bandwidthParamValues = bandwidthParam.Attribute("value").Value.Split(';');

                // BandwidthParameter holds a number and a unit symbol separated by ';'. XmlConvert
                // parses the number independently of the current culture.
                var roundedBandwidth =
                    new PhysicalValue(XmlConvert.ToSingle(bandwidthParamValues[0]), Unit.Get(bandwidthParamValues[1]), true);

                // When the bandwidth is not constant, the full 20000 is used, which yields a
                // cut-off of 20000 below.
                var initialBandwidth = constantBandwidth
                    ? roundedBandwidth.ConvertTo(SystemUnitsProvider.Units.Hertz).Value
                    : 20000f;

                // The floor rounds the bandwidth up to the next step of the form 20000 / 2^n. For
                // 1000 Hz: 20000 / 1000 = 20, log2 20 ≈ 4.32, floor gives 4, 2^4 = 16, and the
                // cut-off is 20000 / 16 = 1250.
                var initialExponent = Math.Floor(Math.Log(20000f / initialBandwidth, 2));
                var highPassCutOff = Math.Pow(2, initialExponent);
                var convertedHighPassCutOff = (float)(20000d / highPassCutOff);

                var highPassParam = objectNode.Elements("ParameterValues").First(e => e.Attribute("key").Value == "HighPassCutOff");
                highPassParam.Attribute("value").Value = convertedHighPassCutOff.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
