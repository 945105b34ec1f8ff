/*
 * Upgrades a serialized configuration document from 1.37 to 1.38 by adding new content to the
 * magnetic-flux protection sections of both the standard and the SIL variant. For each section
 * object it finds, it queues a dynamic transmission path object, a domain-parameters object with
 * fixed defaults, and a DataEntities collection holding one "Overall" entity, all tied to that
 * section's node identifier. Four new property entries are also queued once for each section type
 * that has at least one match. Both lists are joined and applied to the document in a single
 * helper call.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    public class Convert01V37To01V38 : GenericXmlUpgrade
    {
        private const string PARENT_NODE_TYPE_STD = "Lantaria.Mpc4g2.Mpc4g2Standard.Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection";
        private const string PARENT_NODE_TYPE_SIL = "Lantaria.Mpc4g2.Mpc4g2Sil.Mpc4g2SilMagneticFluxProcessingBlockProtectionSection";
        private const string HYSTERESIS_VALUE = "0;Tesla";
        private const string LIMIT_VALUE = "0;Tesla";
        private const string OVERALL_DATA_ENTITY_NAME = "Overall";
        private const string BANDWIDTH_PROPERTY_NAME = "Sampling.Bandwidth";
        private const string DOMAIN_PARAMETERS_RECTIFIER = "TimeDomainTrueRmsScaledPeakPeak";
        private const string DOMAIN_PARAMETERS_PHYSICAL_QUANTITY = "MagneticFlux";
        private const string DOMAIN_PARAMETERS_RESPONSE_TIME = "400;Millisecond";
        private const string DOMAIN_PARAMETERS_DECAY_TIME = "4700;Millisecond";

        /// <summary>
        /// Registers the step from 1.37 to 1.38 for the package id and hands DoUpdate to the base
        /// class as the transformation.
        /// </summary>
        public Convert01V37To01V38()
            : base(GlobalProvider.PackageId, new Version(1, 37), new Version(1, 38), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // The standard list is built first and the SIL list is appended to it, so standard
            // modifications come first in the combined list that is applied.
            var modifications = CreateModifications(document, PARENT_NODE_TYPE_STD);
            modifications.AddRange(CreateModifications(document, PARENT_NODE_TYPE_SIL));
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }

        /// <summary>
        /// Returns an empty list when the document holds no object of the given node type.
        /// </summary>
        private static List<XmlObjectModification> CreateModifications(XDocument document, string nodeType)
        {
            var modifications = new List<XmlObjectModification>();
            // Only the NodeIdentifier of each result is used below; the filter arguments are
            // passed on to the helper as they are.
            var foundObjects = SerializationConversionHelper.GetObjects(document, nodeType, new[] { "Index", "Value " }, null, null, null);
            // Object modifications are queued per found object, so a document without matching
            // sections gets none and is returned unchanged.
            foreach (var foundObject in foundObjects)
            {
                // Passing this identifier to the object and collection modifications attaches the
                // new content to this particular section rather than to every section of the type.
                var nodeIdentifier = foundObject.NodeIdentifier;
                // These property modifications carry only the node type, not the node identifier,
                // so they are not tied to the object found in this pass and are queued only once.
                if (modifications.Count == 0)
                {
                    modifications.Add(new XmlObjectNewPropertyModification(nodeType,
                        new XmlProperty("MeasurementPlane", "Standard", "ObservationPeriodEnabled")));
                    modifications.Add(new XmlObjectNewPropertyModification(nodeType,
                        new XmlProperty("MeasurementPlane", "Standard", "Hysteresis")));
                    modifications.Add(new XmlObjectNewPropertyModification(nodeType,
                        new XmlProperty("MeasurementPlane", "Standard", "ProcessingTimeExternalFilterCorner")));
                    modifications.Add(new XmlObjectNewPropertyModification(nodeType,
                        new XmlProperty("MeasurementPlane", "Standard", "Limit")));
                }
                // Built anew on every pass, so each section gets its own instance and none is
                // shared between sections.
                var dynamicTransmissionPath = new XmlObject(true, "DynamicTransmissionPath",
                    new IXmlItem[]
                    {
                        new XmlProperty("Available", "Interval", "Open"),
                        new XmlProperty("Available", "Interval", "Closed"),
                        new XmlProperty("Value", "Step", string.Empty),
                        new XmlProperty("Value", "Interval", "Closed"),
                        new XmlProperty("Value", "Interval", "Closed"),
                        new XmlProperty("Unit", "Available", "NanoTesla"),
                        new XmlProperty("Unit", "Available", "MicroTesla")
                    }, "CompactDynamicTransmissionPath");
                modifications.Add(new XmlObjectNewObjectModification(nodeType, dynamicTransmissionPath, nodeIdentifier));
                // Secondary flags and ratios are written as text: false.ToString() gives "False"
                // and 1.ToString() gives "1". The response and decay times use the "value;unit"
                // form, for example 400 milliseconds.
                var mpc4g2ScalarDomainPropertyDomainParametersProperties = new IXmlItem[]
                {
                    new XmlProperty("Rectifier", "Standard", DOMAIN_PARAMETERS_RECTIFIER),
                    new XmlProperty("PhysicalQuantity", "Standard", DOMAIN_PARAMETERS_PHYSICAL_QUANTITY),
                    new XmlProperty("ResponseTime", "Standard", DOMAIN_PARAMETERS_RESPONSE_TIME),
                    new XmlProperty("DecayTime", "Standard", DOMAIN_PARAMETERS_DECAY_TIME),
                    new XmlProperty("AssociatedOperatingMode", "Secondary", false.ToString()),
                    new XmlProperty("AlarmToHazardRatio", "Secondary", 1.ToString()),
                    new XmlProperty("TriggerToAlarmRatio", "Secondary", 1.ToString()),
                    new XmlProperty("OverrunToAlarmRatio", "Secondary", 1.ToString()),
                    new XmlProperty("ObservationPeriodEnabled", "Standard", false.ToString())
                };
                var mpc4g2ScalarDomainPropertyDomainParameters = new XmlObject(true, "Mpc4g2ScalarDomainPropertyDomainParameters",
                    mpc4g2ScalarDomainPropertyDomainParametersProperties, "Mpc4g2ScalarDomainPropertyDomainParameters");
                modifications.Add(new XmlObjectNewObjectModification(nodeType, mpc4g2ScalarDomainPropertyDomainParameters, nodeIdentifier));
                // The helper builds the Overall entity with nanotesla units, the true-RMS and
                // scaled-peak detector names, and the scalar-domain property path; the entity name
                // is passed twice.
                var overallDataEntity =
                    Mpc4g2DataEntityConfigurationNodesHelper.CreateMpc4g2ScalarDomainDataEntity(OVERALL_DATA_ENTITY_NAME,
                        OVERALL_DATA_ENTITY_NAME, "NanoTesla", "NanoTesla",
                        "TrueRmsDetector", "ScaledPeakDetector", "ScalarDomainProperty",
                        "DomainParameters");
                // The new DataEntities collection holds just this one entity for each section.
                var dataEntities = new XmlCollection("DataEntities", new List<XmlObject>() { overallDataEntity });
                modifications.Add(new XmlObjectNewCollectionModification(nodeType, dataEntities, nodeIdentifier));
            }

            return modifications;
        }
    }
}
