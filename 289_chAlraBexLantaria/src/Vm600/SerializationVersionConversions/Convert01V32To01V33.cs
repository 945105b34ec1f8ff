/*
 * Upgrades stored XML from format 1.32 to 1.33 by rebuilding the parameter objects of every DC
 * domain. Some parameters objects nest an object in the old DC parameters context. For each of
 * these, DoUpdate either drops the whole parameters object, when the domain has no
 * TransducerPhysicalQuantity reference, or swaps the nested object for a new tree.
 * AveragingIsEnabled reads the averaging settings from the old object.
 * GetDcDomainParametersElement builds the replacement from them, the inversion flag and the
 * physical quantity.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    partial class Convert01V32To01V33 : GenericXmlUpgrade
    {
        public Convert01V32To01V33()
            : base(GlobalProvider.PackageId, new Version(1, 32), new Version(1, 33), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Update all DC domains
            var dcDomains = SerializationConversionHelper.GetObjects(document, Vm600XmlUpgradeNames.DcDomainNodeType);

            foreach (var dcDomain in dcDomains)
            {
                // Both lookups take the first child collection whose PropertyName attribute
                // matches; elements without that attribute yield null through ?. and are skipped.
                var parametersCollection =
                    dcDomain
                    .ObjectNode
                    .Elements(XmlCollection.COLLECTION)
                    .FirstOrDefault(e => e.Attribute("PropertyName")?.Value == "Parameters");

                // Null when the TransducerPhysicalQuantity collection or its ObjectValueReference
                // attribute is missing; that null later decides whether parameters are dropped.
                var physicalQuantityValue =
                    dcDomain
                    .ObjectNode
                    .Elements(XmlCollection.COLLECTION)
                    .FirstOrDefault(e => e.Attribute("PropertyName")?.Value == "TransducerPhysicalQuantity")
                    ?.Attribute("ObjectValueReference")?.Value;

                if (parametersCollection != null)
                {
                    IEnumerable<XElement> parameters = parametersCollection.Elements(XmlObject.OBJECT);

                    // ToList copies the matches first because the loop body removes or rewrites
                    // elements in this subtree, which must not happen while a lazy LINQ to XML
                    // query is still walking it.
                    foreach (var parameter in parameters.Where(e => e.Attribute("SemanticType")?.Value == Vm600XmlUpgradeNames.DcDomainParametersElement).ToList())
                    {
                        // Only a parameters object holding a child with the same semantic type and
                        // the old DC parameters context is converted; all others are left as they
                        // are.
                        var dcDomainParameterCollection = parameter.Elements(XmlObject.OBJECT).FirstOrDefault(e => e.Attribute("SemanticType")?.Value == Vm600XmlUpgradeNames.DcDomainParametersElement
                            && e.Attribute("SemanticContext")?.Value == Vm600XmlUpgradeNames.DcDomainParametersContext);

                        if (dcDomainParameterCollection != null)
                        {
                            // No replacement can be built without a physical quantity, because
                            // GetDcDomainParametersElement needs it both as a value and to find
                            // the default unit, so the whole parameters object is removed.
                            if (physicalQuantityValue == null)
                            {
                                parameter.Remove();
                            }
                            else
                            {
                                // Lower-casing makes the check ignore case, so "Inverted" or
                                // "INVERTED" sets isInverted to true; a missing entry gives null,
                                // which counts as not inverted.
                                var domainValueFlowDirectionValue = dcDomainParameterCollection.Elements(XmlCollection.COLLECTION).FirstOrDefault(e => e.Attribute("PropertyName")?.Value == "ObjectValueReference")?.Attribute("ObjectValueReference")?.Value.ToLower();

                                bool isInverted = domainValueFlowDirectionValue == "inverted";

                                int averages;
                                // If no Averaging child exists, null reaches AveragingIsEnabled,
                                // which then returns disabled with one average.
                                bool averagingIsEnabled = AveragingIsEnabled(dcDomainParameterCollection.Elements(XmlObject.OBJECT).FirstOrDefault(e => e.Attribute("SemanticType")?.Value == "Averaging"), out averages);

                                dcDomainParameterCollection.Remove();

                                var conditionedParameters = GetDcDomainParametersElement(isInverted, physicalQuantityValue, averagingIsEnabled, averages);

                                parameter.Add(conditionedParameters);
                            }
                        }
                    }
                }
            }

            return document;
        }

        /// <summary>
        /// Returns an object in the unconditioned context holding three parameter collections: the
        /// inversion flag, the physical quantity reference, and a zero value in that quantity's
        /// default unit serialized as text. A nested object in the conditioned context follows,
        /// holding the averaging flag and count. Booleans are written via bool.ToString, so as True
        /// or False.
        /// </summary>
        private static XElement GetDcDomainParametersElement(
            bool isInverted,
            string physicalQuantityValue,
            bool averagingIsEnabled,
            int averages)
        {
            var unConditionedParameters = new XElement(
                XmlObject.OBJECT,
                new XAttribute(Vm600XmlUpgradeNames.SemanticType, Vm600XmlUpgradeNames.DcDomainParametersElement),
                new XAttribute(Vm600XmlUpgradeNames.SemanticContext, Vm600XmlUpgradeNames.DcDomainParametersUnConditionedContext)
            );
            unConditionedParameters.Add(
                new XElement(
                    XmlCollection.COLLECTION,
                    new XAttribute(Vm600XmlUpgradeNames.SemanticType, Vm600XmlUpgradeNames.ParameterPropertyName),
                    new XAttribute(Vm600XmlUpgradeNames.ObjectValueReference, isInverted.ToString()),
                    new XAttribute(Vm600XmlUpgradeNames.EntityType, Vm600XmlUpgradeNames.ParameterEntityType)));
            unConditionedParameters.Add(
                new XElement(
                    XmlCollection.COLLECTION,
                    new XAttribute(Vm600XmlUpgradeNames.SemanticType, Vm600XmlUpgradeNames.ParameterPropertyName),
                    new XAttribute(Vm600XmlUpgradeNames.ObjectValueReference, physicalQuantityValue),
                    new XAttribute(Vm600XmlUpgradeNames.EntityType, Vm600XmlUpgradeNames.ParameterEntityType)));

            var physicalQuantity = PhysicalQuantity.Get(physicalQuantityValue);

            var value = new PhysicalValue(0, physicalQuantity.DefaultUnit, true);

            var stringValue = _physicalValueSerializer.Export(value);

            unConditionedParameters.Add(
                new XElement(
                    XmlCollection.COLLECTION,
                    new XAttribute(Vm600XmlUpgradeNames.SemanticType, Vm600XmlUpgradeNames.ParameterPropertyName),
                    new XAttribute(Vm600XmlUpgradeNames.ObjectValueReference, stringValue),
                    new XAttribute(Vm600XmlUpgradeNames.EntityType, Vm600XmlUpgradeNames.ParameterEntityType)));

            var conditionedParameters = new XElement(
                    XmlObject.OBJECT,
                    new XAttribute(Vm600XmlUpgradeNames.SemanticType, Vm600XmlUpgradeNames.DcDomainParametersElement),
                    new XAttribute(Vm600XmlUpgradeNames.SemanticContext, Vm600XmlUpgradeNames.DcDomainParametersConditionedContext));
            // The conditioned object is nested in the unconditioned one, so only the outer element
            // is returned.
            unConditionedParameters.Add(conditionedParameters);

            conditionedParameters.Add(
                new XElement(
                    XmlCollection.COLLECTION,
                    new XAttribute(Vm600XmlUpgradeNames.SemanticType, Vm600XmlUpgradeNames.ParameterPropertyName),
                    new XAttribute(Vm600XmlUpgradeNames.ObjectValueReference, averagingIsEnabled.ToString()),
                    new XAttribute(Vm600XmlUpgradeNames.EntityType, Vm600XmlUpgradeNames.ParameterEntityType)));

            conditionedParameters.Add(
                new XElement(
                    XmlCollection.COLLECTION,
                    new XAttribute(Vm600XmlUpgradeNames.SemanticType, Vm600XmlUpgradeNames.ParameterPropertyName),
                    new XAttribute(Vm600XmlUpgradeNames.ObjectValueReference, averages.ToString()),
                    new XAttribute(Vm600XmlUpgradeNames.EntityType, Vm600XmlUpgradeNames.ParameterEntityType)));

            return unConditionedParameters;
        }

        private static bool AveragingIsEnabled(XContainer averagingElement, out int averages)
        {
            bool averagingIsEnabled = false;
            averages = 1;

            if (averagingElement != null)
            {
                var enabledAttribute = averagingElement
                    .Elements(XmlCollection.COLLECTION)
                    .FirstOrDefault(e => e.Attribute("PropertyName")?.Value == "Enabled")
                    ?.Attribute("ObjectValueReference")?.Value;

                if (enabledAttribute != null)
                {
                    // Case is ignored, so "True" and "TRUE" both enable averaging; any other text
                    // disables it.
                    averagingIsEnabled = enabledAttribute.ToLower() == "true";
                }

                // A missing count entry keeps averages at 1 even when averaging was enabled above.
                var amountAttribute = averagingElement
                    .Elements(XmlCollection.COLLECTION).FirstOrDefault(e => e.Attribute("PropertyName")?.Value == "Avarage")
                    ?.Attribute("ObjectValueReference")?.Value;

                if (amountAttribute != null)
                {
                    // TryParse leaves averages at 0 when it fails, for example on "abc", so both
                    // values are reset to disabled and 1; a parsed value is kept, including 0 or
                    // negatives.
                    if (!int.TryParse(amountAttribute, out averages))
                    {                        
                        averagingIsEnabled = false;
                        averages = 1;
                    }
                }
            }

            return averagingIsEnabled;
        }

        /// <summary>
        /// One serializer instance is shared by all calls to GetDcDomainParametersElement to turn
        /// the zero physical value into text.
        /// </summary>
        private static readonly PhysicalValueSerializer _physicalValueSerializer = new PhysicalValueSerializer();
    }
}
