/*
 * Supplies the chain of XML upgrades that carries a saved OPC package configuration from version
 * 1.0 up to 2.3. GetPackagesUpgrades lists the steps in version order, each starting where the
 * previous one ends: a custom rewrite for 1.0 to 1.1, an embedded XSLT for 1.1 to 2.0, object
 * modifications for 2.0 to 2.1 and 2.1 to 2.2, and state entity additions for 2.2 to 2.3. The 1.0
 * step links each OpcPoint owner, either a machinery facility unit or a shaft source, with the OPC
 * processing blocks that the point's chains reference, then clears the old OpcPoint entries.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using UpdaterHelper = ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Opc;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;


namespace ch.AlraBex.Lantaria.Configuration.Opc
{
    internal static class SerializationVersionConversions
    {
        /// <summary>
        /// Both type strings are compared verbatim with xsi:type attribute values, so they must
        /// match the serialized assembly-qualified names exactly.
        /// </summary>
        private const string OPC_PROCESSINGBLOCK_TYPE = "ch.AlraBex.Lantaria.Configuration.Opc.OpcProcessingBlock, OpcCommon";
        private const string SHAFT_TYPE = "ch.AlraBex.Lantaria.Configuration.Shaft, LantariaCommon";
        #region methods

        /// <summary>
        /// Convert a xml serialized OpcCommon object from the version 1.0 to 1.1
        /// Search in the all all occurence of OpcPoints and check the LantariaSubTypeId in his processing. 
        /// If the ID match the one in the OpcProcessingBlock,
        /// converts the point into a OpcProcessingBlockMeasuredMachinery
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private static XDocument Convert1V0To1V1(XDocument document)
        {
            // The XmlDocument form is needed for the XPath queries below; the namespace manager
            // binds the xsi prefix so that the @xsi:nil and @xsi:type tests resolve.
            var configuration = document.ToXmlDocument();
            var namespaceManager = new XmlNamespaceManager(configuration.NameTable);
            namespaceManager.AddNamespace("xsi", PersistanceNamespaceManager.XmlSchemaInstance.NamespaceName);

            // Nil placeholders are skipped, and only facility units typed FacilityUnitMachinery
            // are visited for their OpcPoint children.
            var facilityUnits = configuration.SelectNodes(@"/Configuration/Persistables/FacilityUnit[not(@xsi:nil='true') and @xsi:type='FacilityUnitMachinery']", namespaceManager);
            if (facilityUnits != null)
            {
                foreach (XmlNode facilityUnit in facilityUnits)
                {
                    var points = facilityUnit.SelectNodes(@"Points/OpcPoint");
                    if (points != null)
                    {
                        foreach (XmlNode point in points)
                        {
                            TreatPoint(configuration, facilityUnit, point);
                        }
                    }
                }
            }

            // There exist a MachineryMonitoring Source called shaft. We need the OpcPoints connected to this shaft.
            var shafts = configuration.SelectNodes(string.Format(@"/Configuration/Persistables/MachinerMonitoringSource[not(@xsi:nil='true') and @xsi:type='{0}']", SHAFT_TYPE), namespaceManager);
            if (shafts != null)
            {
                // Shaft sources go through the same TreatPoint path as facility units, so here the
                // shaft node plays the owner role in the point conversion.
                foreach (XmlNode shaft in shafts)
                {
                    var points = shaft.SelectNodes(@"Points/OpcPoint");
                    if (points != null)
                    {
                        foreach (XmlNode point in points)
                        {
                            TreatPoint(configuration, shaft, point);
                        }
                    }
                }
            }

            // delete old point
            LantariaSerializationVersionConversions.ClearOldPoints(configuration, "OpcPoint");

            // ClearOldPoints has to run after both loops, because TreatPoint reads each point's
            // Name and ProcessingChains; the edited XmlDocument is then turned back into an
            // XDocument.
            return configuration.ToXDocument();
        }

        /// <summary>
        /// The facilityUnit parameter receives either a facility unit or a shaft node; a point with
        /// no Name element converts with an empty name.
        /// </summary>
        private static void TreatPoint(XmlDocument configuration, XmlNode facilityUnit, XmlNode point)
        {
            string pointName = "";
            var pointNameNode = point.SelectSingleNode(@"Name");
            if (pointNameNode != null)
            {
                pointName = pointNameNode.InnerText;
            }

            var processingChains = point.SelectNodes(@"ProcessingChains/ProcessingChain");
            if (processingChains != null)
            {
                foreach (XmlNode chain in processingChains)
                {
                    // Chains without a RefId are ignored, and only a referenced node whose
                    // xsi:type equals OPC_PROCESSINGBLOCK_TYPE is converted; a missing node or
                    // another block type is skipped.
                    if (chain.Attributes["RefId"] != null)
                    {
                        // Get the processing chain
                        XmlNode processingBlock = LantariaSerializationVersionConversions.GetNodeByRefId(configuration, chain.Attributes["RefId"].Value);

                        if (processingBlock != null && processingBlock.Attributes["xsi:type"] != null &&
                            processingBlock.Attributes["xsi:type"].Value == OPC_PROCESSINGBLOCK_TYPE)
                        {
                            TreatOpcProcessingBlock(configuration, facilityUnit, processingBlock, pointName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Links the owner and the block in both directions: the owner's RefId goes into the
        /// block's associated machinery nodes, the point name is copied onto the block, and the
        /// owner's point reference is set to the block's RefId. A block reached from several points
        /// is processed once per point.
        /// </summary>
        private static void TreatOpcProcessingBlock(XmlDocument configuration, XmlNode facilityUnit, XmlNode processingBlock, string pointName)
        {
            // In point v1.0, associatedMachineryNodes was 0..N.
            // In point v1.1, associatedMachineryNodes become 0..1.

            // We will transfert the first associatedMachineryNodes.
            if (facilityUnit.Attributes["RefId"] != null)
            {
                configuration.AddAssociatedMachineryNodesItem(processingBlock, facilityUnit.Attributes["RefId"].Value);
            }

            configuration.AddPointName(processingBlock, pointName);

            // check with the setting of the opc processingblock
            if (processingBlock.Attributes["RefId"] != null)
            {
                configuration.SetFacilityUnitPointRef(facilityUnit, processingBlock.Attributes["RefId"].Value);
            }
        }

        /// <summary>
        /// Convert a xml serialized LantariaGlobal object from the version 2.0 to 2.1
        /// Removes the ItemCollection and sets a new Configuration Items Collection
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private static XDocument Convert2V0To2V1(XDocument document)
        {
            // The selector patterns keep a {0} placeholder and are handed to the modification
            // unformatted.
            var conversions = new List<XmlObjectModification>()
            {
                new XmlObjectItemCollectionToSlotCollectionModification
                (
                    "/Configuration/Persistables/ProcessingBlock[not(@xsi:nil='true') and @xsi:type='{0}']",
                    "/DataItems/OpcDataItem[not(@xsi:nil='true') and @xsi:type='{0}']",
                    "OpcDataItem"
                )

            };

            SerializationConversionHelper.ApplyObjectModifications(document, conversions);
            // The input document itself is returned, so this step only takes effect through
            // changes that ApplyObjectModifications makes to that same object.
            return document;
        }

        /// <summary>
        /// Converts a xml serialized OpcCommon object from the version 2.1 to 2.2
        /// Add two global parameters MinFullDisplayValue and MaxFullDisplayValue in rotation unit.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private static XDocument Convert2V1To2V2(XDocument document)
        {
            // The new rotationUnit object carries four properties with fixed string values: a unit
            // reference, an empty string, 1100 and -100, the numbers stored as text.
            var defaultRotationUnit = new XmlObject(true, "rotationUnit",
                new IXmlItem[]
                {
                    new XmlProperty("c5585f20-efaf-4cec-a68d-5266a9dcc444", 
                    "7b7031926e49498a921b3fb92bb9dafe", "Standard.Units.Rpm"),
                    new XmlProperty("048b41c2-550c-4c93-b92b-a76a3b50abb2", 
                    "7b7031926e49498a921b3fb92bb9dafe", ""),
                    new XmlProperty("6e2b1745-93ae-4f9d-bcff-557503cee6e2", 
                    "41404af79c4d4404a063fa4a88f5fde1", "1100"),
                    new XmlProperty("6d1fd3ee-b69c-400c-84bf-ab22f47dc88f", 
                    "41404af79c4d4404a063fa4a88f5fde1", "-100")
                }
            );

            // Unlike the 2.0 step, which matches ProcessingBlock elements, this selector matches
            // OpcProcessingBlock elements and writes the full type name inline instead of a {0}
            // placeholder.
            var conversions = new List<XmlObjectModification>()
            {
                new XmlObjectNewObjectModification
                (
                    "/Configuration/Persistables/OpcProcessingBlock[not(@xsi:nil='true') and @xsi:type='ch.AlraBex.Lantaria.Configuration.Opc.OpcProcessingBlock, OpcCommon']",
                    defaultRotationUnit
                )
            };

            SerializationConversionHelper.ApplyObjectModifications(document, conversions);
            return document;
        }

        #endregion

        /// <summary>
        /// The steps form an unbroken version chain 1.0, 1.1, 2.0, 2.1, 2.2, 2.3, so a further step
        /// would start at 2.3 under the same package id. The XSLT step reads an embedded resource
        /// from this assembly by its manifest name and is paired with the Standard package at
        /// version 2.0.
        /// </summary>
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            return new List<IPackageUpgrade>()
            {
                new GenericXmlUpgrade(OpcGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), Convert1V0To1V1),
                new XsltUpgrade(
                    OpcGlobalProvider.PackageId, 
                    new Version(1,1), 
                    new Version(2,0),
                    Assembly.GetExecutingAssembly(), 
                    "ch.AlraBex.Lantaria.Configuration.Opc.Upgrade-1V1-to-2V0.xslt", 
                    new List<Tuple<PackageIdentifier, Version>>
                    {
                        new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(2,0))
                    }),
                // Convert 2.0 to 2.1: Removes the LantariaDataItemCollection and creates a new ConfigurationItemCollection.
                new GenericXmlUpgrade(OpcGlobalProvider.PackageId, new Version(2, 0), new Version(2, 1), Convert2V0To2V1),

                // Convert 2.1 to 2.2: Add the MinFullDispalyValue and MaxFullDisplayValue properties in rotation unit.
                new GenericXmlUpgrade(OpcGlobalProvider.PackageId, new Version(2, 1), new Version(2, 2), Convert2V1To2V2),

                // Convert 2.2 to 2.3: Add states for the OpcDataEntity (AlarmStateEntity for Alert and Danger alarms and a generic state for NotOk values)
                new Convert2V2To2V3(),
            };
        }
    }
    
    /// <summary>
    /// A primary constructor hands the 2.2 to 2.3 range and DoUpdate to GenericXmlUpgrade; DoUpdate
    /// is static because instance members cannot be referenced in a base constructor argument.
    /// </summary>
    internal class Convert2V2To2V3() : GenericXmlUpgrade(OpcGlobalProvider.PackageId, new Version(2, 2), new Version(2, 3), DoUpdate)
    {
        private static XDocument DoUpdate(XDocument document)
        {
            // Alarm state entities are added for both OpcDataEntity and LantariaOpcDataEntity
            // elements, while the generic NotOk state below goes only to LantariaOpcDataEntity.
            UpdaterHelper.StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "OpcDataEntity");
            UpdaterHelper.StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "LantariaOpcDataEntity");

            // The Guid is parsed from a constant, so every upgraded document gets the same
            // identifier for the NotOk state.
            UpdaterHelper.StatesConfigurationNodesHelper.AddGenericStateEntities(document, "LantariaOpcDataEntity", new List<(string, Guid)>
            {
                (UpdaterHelper.StatesConfigurationNodesHelper.GENERIC_STATE_NOT_OK, Guid.Parse("{c6d169d9-e2ed-4d10-a3d6-055a0763dd23}"))
            });
            
            return document;
        }
    }
}
