/*
 * Turns each stored Mpc4g2 auxiliary speed channel into its own gear ratio object when a document
 * moves from 1.25 to 1.26, and strips speed sources from protection sections. If speed channels
 * exist, PopulateDictionaries first maps the measurement point references in machine components.
 * For each channel, DoUpdate then queues a new gearRatios collection built by GetNewGearRatio,
 * repoints the matching reference at the new gear ratio and detaches the channel node. The queued
 * modifications are applied last.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    public class Convert01V25To01V26 : GenericXmlUpgrade
    {
        private const string GEAR_RATIO_PERSISTENCE_DEFINITION_TYPE = "Lantaria.Configuration.Mpc4g2.Mpc4g2GearRatio";
        private const string ASSOCIATED_MACHINERY_NODE = "AssociatedMachineryNode";

        public Convert01V25To01V26()
            : base(GlobalProvider.PackageId, new Version(1, 25), new Version(1, 26), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Both dictionaries are keyed by a measurement point node identifier: the first holds
            // the reference element to repoint, and the second holds the identifier of the machine
            // component that owns it.
            var pointObjectDictionary = new Dictionary<string, XElement>();
            var machineComponentDictionary = new Dictionary<string, string>();
            // This value change is queued before the loop and applied together with the gear ratio
            // collections at the end.
            var modifications = new List<XmlObjectModification>
            {
                new XmlObjectPropertyValueModification(
                    objectNodeType: "Lantaria.Mpc4g2.GearRatio.Mpc4g2GearRatioChannelAux",
                    propertyName: "MeasurementPointsFeatureKey",
                    oldPropertyValue: "UIMenu.Aux;Mpc4g2MPFeature.HBK;Mpc4g2MPFeature.Mpc4g2Ac600Magma;Mpc4g2MPFeature.Mpc4g2Tachometer;Mpc4g2MPFeature.Velomitor;Mpc4g2MPFeature.TWS_90mV_90mA;Mpc4g2MPFeature.PWA11_90mV_90mA",
                    newPropertyValue: "UIMenu.TachoProcessing;Mpc4g2MPFeature.Tachometer",
                    "Lantaria.Mpc4g2.GearRatio.Mpc4g2GearRatioChannelAux",
                    null)
            };

            RemoveTachoPropertiesAndObjectsFromProtectionSections(document);

            List<XmlFoundObject> speedChannels = SerializationConversionHelper.GetWholeObjectsByName(document, "Lantaria.Mpc4g2.GearRatio.Mpc4g2GearRatioChannelAux");
            // The dictionaries are filled only when there is a speed channel to convert.
            if (speedChannels.Any())
            {
                PopulateDictionaries(document, pointObjectDictionary, machineComponentDictionary);
            }

            // Create a separate gear ratio object for each speed channel
            foreach (XmlFoundObject speedChannel in speedChannels)
            {
                // The channel's parent supplies the sensor configuration node and its collection
                // node. The grandparent supplies the key used for both dictionaries. Single throws
                // if the node or collectionNode attribute is missing.
                string sensorConfigurationNodeIdentifier = speedChannel.ObjectNode.Parent.Attributes("node").Single().Value;
                string collectionNode = speedChannel.ObjectNode.Parent.Attributes("collectionNode").Single().Value;
                string parentConfigurationNodeIdentifier = speedChannel.ObjectNode.Parent.Parent.Attributes("node").Single().Value;
                string gearRatioNodeIdentifier = Guid.NewGuid().ToString();

                modifications.Add(new XmlObjectNewCollectionModification(
                    collectionNode, new XmlCollection("gearRatios", new[]
                    {
                        GetNewGearRatio(gearRatioNodeIdentifier, parentConfigurationNodeIdentifier, machineComponentDictionary, speedChannel)
                    }), sensorConfigurationNodeIdentifier));

                // The element captured earlier is edited in place, so that reference now names the
                // new gear ratio instead of the grandparent node.
                ReplacePointNodeIdentifier(pointObjectDictionary, parentConfigurationNodeIdentifier, gearRatioNodeIdentifier);

                // The channel node is removed from the tree at once, while its found object is
                // still carried inside the new gear ratio as one of its items.
                speedChannel.ObjectNode.Remove();
            }

            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }

        /// <summary>
        /// Finds each Vm600 system object through the two named sub-objects. It drops the Speed and
        /// LastReceivedSpeed entries from the working-channel selector, and removes the
        /// working-channel condition object when one is present.
        /// </summary>
        private static void RemoveTachoPropertiesAndObjectsFromProtectionSections(XDocument document)
        {
            // Remove Speed from Input selection in protection sections.
            foreach (var xmlFoundObject in SerializationConversionHelper
                         .GetObjects(document, "Lantaria.Vm600.Vm600System", null,
                             new[] { "Lantaria.WorkingChannelMainCondition", "Lantaria.WorkingChannelMainSelectorAux" })
                         .ToList())
            {
                // ToArray collects the matches before any removal, since removing elements while
                // the lazy Descendants query is still running can skip elements.
                foreach(var xElement in xmlFoundObject.ObjectByName["Lantaria.WorkingChannelMainSelectorAux"].ObjectNode
                            .Descendants(PersistanceNamespaceManager.DataModel + "String")
                            .Where(xElement => 
                                xElement.Attribute(PersistanceNamespaceManager.DataModel + "enum")?.Value == "BriletroControlWorkingChannelSource.DS_Speed" ||
                                xElement.Attribute(PersistanceNamespaceManager.DataModel + "enum")?.Value == "BriletroControlWorkingChannelSource.DS_LastReceivedSpeed")
                            .ToArray())
                {
                    xElement.Remove();
                }

                xmlFoundObject.ObjectByName.TryGetValue("Lantaria.WorkingChannelMainCondition", out var observationGateNode);
                if (observationGateNode != null)
                {
                    observationGateNode.ObjectNode.Remove();
                }
            }
        }

        /// <summary>
        /// Builds a gear ratio with six fixed properties plus the speed channel itself. When the
        /// grandparent identifier maps to a machine component, it also adds a child object named
        /// after that component, with AssociatedMeasurementPointState set to true, tagged
        /// AssociatedMachineryNode.
        /// </summary>
        private static XmlObject GetNewGearRatio(string gearRatioNodeIdentifier, string speedProcessingBlockNodeIdentifier, Dictionary<string, string> machineComponentDictionary,
            XmlFoundObject speedDataEntity)
        {
            var xmlItems = new List<IXmlItem>
            {
                new XmlProperty("MeasurementCounterConfiguration_GearRatioFact", "1.0", ""),
                new XmlProperty("ApplyGearRatio", "Boolean",  "true"),
                new XmlProperty("SVal", "1.0", ""),
                new XmlProperty("SUnit", "Boolean",  "Ratio"),
                new XmlProperty("IgnoredMeasurementPointsInReversedMode", "Int32",  "0"),
                new XmlProperty("Type", "Int32",  "0"),
                speedDataEntity
            };

            if (machineComponentDictionary.TryGetValue(speedProcessingBlockNodeIdentifier, out string machineComponent))
            {
                xmlItems.Add(new XmlObject(machineComponent, null, new IXmlItem[]
                {
                    new XmlProperty("AssociatedMeasurementPointState","Boolean", "true")
                }, "AssociatedMachineryNode"));
            }

            return new XmlObject(gearRatioNodeIdentifier, "Lantaria.Configuration.Mpc4g2.Mpc4g2GearRatio", xmlItems.ToArray(), null);
        }

        /// <summary>
        /// Does nothing when no reference element was recorded for the identifier; otherwise it
        /// overwrites that element's node attribute.
        /// </summary>
        private static void ReplacePointNodeIdentifier(Dictionary<string, XElement> pointObjectDictionary, string speedProcessingBlockNodeIdentifier, string gearRatioNodeIdentifier)
        {
            if (pointObjectDictionary.TryGetValue(speedProcessingBlockNodeIdentifier, out var xElement))
            {
                xElement.Attribute("node").Value = gearRatioNodeIdentifier;
            }
        }

        /// <summary>
        /// Only the first arrayMeasurementPointIdentifiers collection of each machine component is
        /// read.
        /// </summary>
        private static void PopulateDictionaries(XDocument document, Dictionary<string, XElement> pointObjectDictionary, Dictionary<string, string> machineComponentDictionary)
        {
            // Get Speed Processing Block node identifier and its accompanying ChannelPair points
            foreach (var xmlMachineComponentFoundObject in SerializationConversionHelper.GetObjects(document, "Lantaria.Vm600.Vm600MachineComponent", null, null, null, null))
            {
                var channelPairs = xmlMachineComponentFoundObject.ObjectNode.Descendants(PersistanceNamespaceManager.DataModel +
                                                                                       "SymColl.arrayMeasurementPointIdentifiers")
                    .FirstOrDefault();
                if (channelPairs != null)
                {
                    foreach (var channelPair in channelPairs.Descendants(PersistanceNamespaceManager.DataModel + "AssociatedRpcMeasurementPointIdentifier"))
                    {
                        var pointIdentifierNode = channelPair.Attribute("node").Value;
                        // Dictionary.Add throws ArgumentException if the same point identifier
                        // appears twice, whether within one component or across components.
                        pointObjectDictionary.Add(pointIdentifierNode, channelPair);
                        machineComponentDictionary.Add(pointIdentifierNode, xmlMachineComponentFoundObject.NodeIdentifier);
                    }
                }
            }
        }
    }
}
