/*
 * Defines the Modbus package's upgrade chain and contains the two code-based steps in it.
 * GetPackagesUpgrades lists the steps in ascending version order from 1.0: plain functions wrapped
 * in GenericXmlUpgrade, XSLT steps that read embedded stylesheets, and dedicated upgrade classes.
 * The 1.0 to 1.1 step converts to XmlDocument and back. For every point under facility units and
 * processing-block containers, it follows the point's processing-block references, links each
 * Modbus processing block to its container and the point's name, and then clears the old points.
 * The 2.2 to 2.3 step queues type renames and property changes, adds new objects built from the
 * old values, and applies them all together.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    /// <summary>
    ///   Conversion of modbus configuration version.
    /// </summary>
    internal static class SerializationVersionConversions
    {
        /// <summary>
        /// Compared for exact equality with a referenced node's type attribute in TreatPoint; any
        /// other spelling, including a different assembly name, is not handled as a Modbus block.
        /// </summary>
        private const string MODBUS_PROCESSINGBLOCK_TYPE =
            "ch.AlraBex.Lantaria.Configuration.Modbus.ModbusProcessingBlock, ModbusCommon";

        private const string SHAFT_TYPE = "ch.AlraBex.Lantaria.Configuration.Shaft, LantariaCommon";

        /// <summary>
        ///   Convert version 1.0 to 1.1
        /// </summary>
        /// <param name="document"> Document to convert. </param>
        /// <returns> Converted document. </returns>
        private static XDocument Convert1V00To1V01(XDocument document)
        {
            // XPath queries run on the XmlDocument form; the result is turned back into an
            // XDocument on return.
            XmlDocument configuration = document.ToXmlDocument();
            XmlNodeList facilityUnitNodes = configuration.SelectNodes("/*/" + PersistencyStrings.NODE_FACILITYUNITS);
            if (facilityUnitNodes != null)
            {
                foreach (XmlNode facilityUnit in facilityUnitNodes)
                {
                    XmlNodeList pointNodes = facilityUnit.SelectNodes(PersistencyStrings.NODE_POINT);
                    if (pointNodes != null)
                    {
                        foreach (XmlNode point in pointNodes)
                        {
                            TreatPoint(configuration, facilityUnit, point);
                        }
                    }
                }
            }

            // Processing-block containers get the same treatment, with the container passed in the
            // facilityUnit role, so its id becomes the associated machinery entry.
            XmlNodeList processingBlockNodes =
                configuration.SelectNodes(string.Format("/*/{0}", PersistencyStrings.NODE_PROCESSINGBLOCKS));
            if (processingBlockNodes != null)
            {
                foreach (XmlNode processingBlocksContainer in processingBlockNodes)
                {
                    XmlNodeList pointNodes = processingBlocksContainer.SelectNodes(PersistencyStrings.NODE_POINT);
                    if (pointNodes != null)
                    {
                        foreach (XmlNode point in pointNodes)
                        {
                            TreatPoint(configuration, processingBlocksContainer, point);
                        }
                    }
                }
            }

            // Old point nodes are cleared only after both passes have read their names and
            // references.
            LantariaSerializationVersionConversions.ClearOldPoints(configuration, PersistencyStrings.NODE_POINT);
            return configuration.ToXDocument();
        }

        /// <summary>
        /// For one point: reads its name and resolves each processing-block reference, and passes
        /// only blocks whose type equals MODBUS_PROCESSINGBLOCK_TYPE on to
        /// TreatModbusProcessingBlock.
        /// </summary>
        private static void TreatPoint(XmlDocument configuration, XmlNode facilityUnit, XmlNode point)
        {
            // A point without a name node passes an empty name on.
            string pointName = "";
            XmlNode pointNode = point.SelectSingleNode(PersistencyStrings.NODE_NAME);
            if (pointNode != null)
            {
                pointName = pointNode.InnerText;
            }

            XmlNodeList processingBlocksRefs = point.SelectNodes(PersistencyStrings.NODE_PROCESSINGBLOCKSREFS);
            if (processingBlocksRefs != null)
            {
                foreach (XmlNode processingBlockRef in processingBlocksRefs)
                {
                    // References lacking the ref attribute are skipped; so are ones that resolve
                    // to nothing or to a node with a missing or different type attribute.
                    if (processingBlockRef.Attributes[PersistencyStrings.ATTRIBUTE_REF] != null)
                    {
                        XmlNode refNode =
                            LantariaSerializationVersionConversions.GetNodeByRefId(
                                configuration,
                                processingBlockRef.Attributes[PersistencyStrings.ATTRIBUTE_REF].Value);
                        if (refNode != null &&
                            refNode.Attributes[PersistencyStrings.ATTRIBUTE_TYPE] != null &&
                            refNode.Attributes[PersistencyStrings.ATTRIBUTE_TYPE].Value ==
                            MODBUS_PROCESSINGBLOCK_TYPE)
                        {
                            TreatModbusProcessingBlock(configuration, facilityUnit, refNode, pointName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Links a Modbus block and its owning container both ways: the container id is added to
        /// the block's associated machinery, the point name is added to the block, and the block id
        /// is set as the container's point reference.
        /// </summary>
        private static void TreatModbusProcessingBlock(
            XmlDocument configuration,
            XmlNode facilityUnit,
            XmlNode processingBlock,
            string pointName)
        {
            // Without an id on the container, the block gets no associated machinery entry, but
            // the other two links still run if their own conditions hold.
            if (facilityUnit.Attributes[PersistencyStrings.ATTRIBUTE_ID] != null)
            {
                LantariaSerializationVersionConversions.AddAssociatedMachineryNodesItem(
                    configuration,
                    processingBlock,
                    facilityUnit.Attributes[PersistencyStrings.ATTRIBUTE_ID].Value);
            }

            // Runs without a guard, so an unnamed point adds an empty name.
            LantariaSerializationVersionConversions.AddPointName(configuration, processingBlock, pointName);
            if (processingBlock.Attributes[PersistencyStrings.ATTRIBUTE_ID] != null)
            {
                LantariaSerializationVersionConversions.SetFacilityUnitPointRef(
                    configuration,
                    facilityUnit,
                    processingBlock.Attributes[PersistencyStrings.ATTRIBUTE_ID].Value);
            }
        }

        /// <summary>
        ///   Convert 2.2 to 2.3
        /// </summary>
        /// <param name="document"> Document to convert. </param>
        /// <returns> Converted document. </returns>
        private static XDocument Convert2V02To2V03(XDocument document)
        {
            // Old points, with the seven properties whose values are copied into the new objects
            // below.
            List<XmlFoundObject> foundObjects = SerializationConversionHelper.GetObjects(
                document,
                "Lantaria.Modbus.NetworkModbusPoint",
                new List<string>
                {
                    "MinimumAlarmWarning",
                    "MaximumAlarmWarning",
                    "WarningThreshold",
                    "MeasuringRange",
                    "DangerThreshold",
                    "Severity",
                    "GeneralId"
                });

            // Old unit enumerations, with their count, default index and default value.
            List<XmlFoundObject> defaultFoundObjects = SerializationConversionHelper.GetObjects(
                document,
                "Lantaria.Modbus.PointUnitEnumeration",
                new List<string>
                {
                    "Count",
                    "DefaultIndex",
                    "Default"
                });

            // The type renames come first, and the later entries already address the new names
            // ModbusUnitItem and ModbusUnitItemCollection. The per-object additions from the loops
            // are appended to this same list.
            var modifications = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification("Lantaria.Modbus.NetworkModbusPoint", "Lantaria.Modbus.ModbusUnitItem"),
                new XmlObjectNodeTypeModification("Lantaria.Modbus.PointUnitEnumeration", "Lantaria.Modbus.ModbusUnitItemCollection"),

                new XmlObjectPropertyTypeModification("Lantaria.Modbus.ModbusUnitItem", "MinimumAlarmWarning", "System.Int32"),
                new XmlObjectPropertyValueModification(
                    "Lantaria.Modbus.ModbusUnitItem",
                    "MinimumAlarmWarning",
                    "MeasurementMode",
                    "NormalDirectNumeric"),
                new XmlObjectPropertyValueModification(
                    "Lantaria.Modbus.ModbusUnitItem",
                    "MinimumAlarmWarning",
                    "MaximumFactor",
                    "80"),
                new XmlObjectPropertyValueModification(
                    "Lantaria.Modbus.ModbusUnitItem",
                    "MinimumAlarmWarning",
                    "MeasuringRange",
                    "FullRange"),
                new XmlObjectPropertyValueModification(
                    "Lantaria.Modbus.ModbusUnitItem",
                    "MinimumAlarmWarning",
                    "ProcessingMode",
                    "VibrationComplex"),
                new XmlObjectPropertyNameModification(
                    "Lantaria.Modbus.ModbusUnitItem",
                    "MinimumAlarmWarning",
                    "Severity"),

                new XmlObjectNewPropertyModification("Lantaria.Modbus.ModbusUnitItem", new XmlProperty("ItemType", "System.String", "Lantaria.Modbus.ModbusUnitItem"), null, false),
                new XmlObjectNewPropertyModification("Lantaria.Modbus.ModbusUnitItemCollection", new XmlProperty("ItemType", "System.String", "Lantaria.Modbus.ModbusUnitItem"), null, false)
            };

            foreach (XmlFoundObject foundObject in foundObjects)
            {
                XmlFoundProperty foundProperty;
                // A missing MinimumAlarmWarning becomes an empty string; each other missing
                // property below falls back to its own fixed string.
                string minimumAlarmWarningValue = foundObject.PropertyValuesByName.TryGetValue(
                    "MinimumAlarmWarning",
                    out foundProperty)
                                                      ? foundProperty.PropertyValue
                                                      : string.Empty;

                XmlFoundProperty foundProperty2;
                string maximumAlarmWarningValue = foundObject.PropertyValuesByName.TryGetValue(
                    "MaximumAlarmWarning",
                    out foundProperty2)
                                                      ? foundProperty2.PropertyValue
                                                      : "HK";

                XmlFoundProperty foundProperty3;
                string measuringRangeValue = foundObject.PropertyValuesByName.TryGetValue(
                    "MeasuringRange",
                    out foundProperty3)
                                                 ? foundProperty3.PropertyValue
                                                 : "HJ";

                XmlFoundProperty foundProperty4;
                string warningThresholdValue = foundObject.PropertyValuesByName.TryGetValue(
                    "WarningThreshold",
                    out foundProperty4)
                                                   ? foundProperty4.PropertyValue
                                                   : "HX";

                XmlFoundProperty foundProperty5;
                string dangerThresholdValue = foundObject.PropertyValuesByName.TryGetValue("DangerThreshold",
                    out foundProperty5)
                                                  ? foundProperty5.PropertyValue
                                                  : "HW";

                XmlFoundProperty foundProperty6;
                string severity = foundObject.PropertyValuesByName.TryGetValue("Severity", out foundProperty6)
                                      ? foundProperty6.PropertyValue
                                      : "HY";

                XmlFoundProperty foundProperty7;
                string generalId =
                    foundObject.PropertyValuesByName.TryGetValue("GeneralId", out foundProperty7)
                        ? foundProperty7.PropertyValue
                        : "HZ";

                // Each new object gets a fresh GUID identifier, so repeated runs never reuse ids.
                // It holds the seven copied values as Int32 properties and is added as a child of
                // the found point.
                var newObject = new XmlObject(
                    Guid.NewGuid().ToString(),
                    "Lantaria.Modbus.ModbusUnitItem",
                    new IXmlItem[]
                    {
                        new XmlProperty("MinimumAlarmWarning", "System.Int32", minimumAlarmWarningValue),
                        new XmlProperty("MaximumAlarmWarning", "System.Int32", maximumAlarmWarningValue),
                        new XmlProperty("MeasuringRange", "System.Int32", measuringRangeValue),
                        new XmlProperty("WarningThreshold", "System.Int32", warningThresholdValue),
                        new XmlProperty("DangerThreshold", "System.Int32", dangerThresholdValue),
                        new XmlProperty("Severity", "System.Int32", severity),
                        new XmlProperty("GeneralId", "System.Int32", generalId)
                    },
                    "item");

                modifications.Add(new XmlObjectNewObjectModification("Lantaria.Modbus.ModbusUnitItem", newObject, foundObject.NodeIdentifier));

                // Second object with the same values and identifiers drawn fresh, created with
                // type "item" and queued under the ModbusUnitItem type for the same point.
                var newObjectEnum = new XmlObject(
                    Guid.NewGuid().ToString(),
                    "item",
                    new IXmlItem[]
                    {
                        new XmlProperty("MinimumAlarmWarning", "System.Int32", minimumAlarmWarningValue),
                        new XmlProperty("MaximumAlarmWarning", "System.Int32", maximumAlarmWarningValue),
                        new XmlProperty("MeasuringRange", "System.Int32", measuringRangeValue),
                        new XmlProperty("WarningThreshold", "System.Int32", warningThresholdValue),
                        new XmlProperty("DangerThreshold", "System.Int32", dangerThresholdValue),
                        new XmlProperty("Severity", "System.Int32", severity),
                        new XmlProperty("GeneralId", "System.Int32", generalId)
                    },
                    "item");
                modifications.Add(new XmlObjectNewObjectModification("Lantaria.Modbus.ModbusUnitItem", newObjectEnum, foundObject.NodeIdentifier));
            }

            foreach (XmlFoundObject foundObject in defaultFoundObjects)
            {
                XmlFoundProperty foundProperty;
                // A missing Count becomes empty; a missing DefaultIndex becomes "0".
                string count = foundObject.PropertyValuesByName.TryGetValue(
                    "Count",
                    out foundProperty)
                                                      ? foundProperty.PropertyValue
                                                      : string.Empty;

                XmlFoundProperty foundProperty2;
                string defaultIndexString = foundObject.PropertyValuesByName.TryGetValue(
                    "DefaultIndex",
                    out foundProperty2)
                                                      ? foundProperty2.PropertyValue
                                                      : "0";

                XmlFoundProperty foundProperty3;
                string defaultString = foundObject.PropertyValuesByName.TryGetValue(
                    "Default",
                    out foundProperty3)
                                                 ? foundProperty3.PropertyValue
                                                 : "HJ";
                // Collection object with the three copied values, named after the new collection
                // type.
                var newObject = new XmlObject(Guid.NewGuid().ToString(), "Lantaria.Modbus.ModbusUnitItemCollection", new IXmlItem[]
                    {
                        new XmlProperty("Count", "System.Int32", count),
                        new XmlProperty("DefaultIndex", "System.Int32", defaultIndexString),
                        new XmlProperty("Default", "HM", defaultString)
                    }, "Lantaria.Modbus.ModbusUnitItemCollection");
                modifications.Add(new XmlObjectNewObjectModification("Lantaria.Modbus.ModbusUnitItemCollection", newObject, foundObject.NodeIdentifier));

                // Same values as the previous object with new identifiers, but stored under the
                // element name Modbus.PointUnitEnumeration.
                var newObject2 = new XmlObject(Guid.NewGuid().ToString(), "Lantaria.Modbus.ModbusUnitItemCollection", new IXmlItem[]
                    {
                        new XmlProperty("Count", "System.Int32", count),
                        new XmlProperty("DefaultIndex", "System.Int32", defaultIndexString),
                        new XmlProperty("Default", "HM", defaultString)
                    }, "Modbus.PointUnitEnumeration");
                modifications.Add(new XmlObjectNewObjectModification("Lantaria.Modbus.ModbusUnitItemCollection", newObject2, foundObject.NodeIdentifier));
            }

            // Applies the renames, property changes and every queued new object in one call,
            // changing the document in place.
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }

        /// <summary>
        /// Modbus package upgrades.
        /// </summary>
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            // Each step's start version equals the previous step's end version (1.0, 1.1, 2.0,
            // 2.1, 2.2, 2.3), so a document can be carried forward step by step. XSLT steps load
            // the named stylesheet from this assembly's resources. The 1.1 to 2.0 step also passes
            // PackageIdentifier.Standard paired with version 2.0.
            return new List<IPackageUpgrade>
            {
                new GenericXmlUpgrade(ModbusGlobalProvider.PackageId, new Version(1,0), new Version(1, 1), Convert1V00To1V01),
                new XsltUpgrade(ModbusGlobalProvider.PackageId, new Version(1,1), new Version(2, 0), typeof(SerializationVersionConversions).Assembly, "ModbusCommon.Linqpad.Convert1V00To2V00.xsl", new List<Tuple<PackageIdentifier, Version>>
                {
                    new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(2, 0))
                }),
                new XsltUpgrade(ModbusGlobalProvider.PackageId, new Version(2,0), new Version(2, 1), typeof(SerializationVersionConversions).Assembly, "ModbusCommon.Linqpad.Convert2V00To2V01.xsl"),
                new XsltUpgrade(ModbusGlobalProvider.PackageId, new Version(2,1), new Version(2, 2), typeof(SerializationVersionConversions).Assembly, "ModbusCommon.Linqpad.Convert2V01To2V02.xsl"),
                new GenericXmlUpgrade(ModbusGlobalProvider.PackageId, new Version(2,2), new Version(2, 3), Convert2V02To2V03), 
                new Convert2V3To2V4(),
                new Convert2V4To2V5(),
                new Convert2V5To2V6()
            };
        }
    }
}
