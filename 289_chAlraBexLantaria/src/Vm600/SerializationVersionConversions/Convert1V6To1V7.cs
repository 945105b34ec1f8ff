/*
 * Upgrades format 1.6 to 1.7 by moving acquisition container ids onto the GlobalDataAcquisition
 * objects. Each container entry points by NodeIdentifier at a data entity of one of thirteen
 * configuration or settings types. The first child object of that entity supplies a
 * m_acquisitionContainerId attribute, which is queued as a new object under the container. The
 * container's entries are detached directly from the live XDocument during the loop, while the
 * queued additions are applied only at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

internal class Convert1V6To1V7 : GenericXmlUpgrade
{
    public Convert1V6To1V7() :
        base(GlobalProvider.PackageId, new Version(1, 6),
            new Version(1, 7), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        const string M_ID = "Identifier";
        const string M_ACQUISITION_CONTAINERS_PROPERTY_NAME = "m_acquisitionContainers";
        const string GLOBAL_DATA_ACQUISITION = "GlobalDataAcquisition";
        const string M_ACQUISITION_CONTAINER_ID = "m_acquisitionContainerId";
        var conversions = new List<XmlObjectModification>();

        // Property path of the Identifier of each item in the container list, built from
        // ConversionUtils.PropertyListBasePath.
        var globalDataAcquisitionContainerId = $"{M_ACQUISITION_CONTAINERS_PROPERTY_NAME}.{ConversionUtils.PropertyListBasePath}.{M_ID}";

        var globalDataAcquisitionContainers = SerializationConversionHelper.GetObjects(document,
            GLOBAL_DATA_ACQUISITION, null,
            new List<string>
            {
                globalDataAcquisitionContainerId
            });

        // Maps each found data entity to a snapshot list of its named child objects, taken before
        // any node is removed.
        var existingDataEntities = new Dictionary<XmlFoundObject, List<XmlFoundObject>>();
        var dataEntityTypes = new List<string>
        {
            "ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DataItemConfiguration",
            "ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.XmxDataItemConfiguration",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+FrequencyLineDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+CartesianPairDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+FilteredOrbitDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+OrbitDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+PhasorDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+ScalarDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+SpectrumDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+VectorDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+WaveformDataItemSettings",
            "ch.AlraBex.Lantaria.Configuration.VM600.Settings.DataItemSettings+FullSpectrumDataItemSettings"
        };
        // Entities of all thirteen types go into one dictionary, so the lookup below does not
        // depend on the entity's type.
        foreach (var dataEntityType in dataEntityTypes)
        {
            var dataEntities = SerializationConversionHelper.GetObjects(document,
                dataEntityType, null, new List<string> { M_ACQUISITION_CONTAINER_ID });

            // Existing data entities
            dataEntities.ForEach(x => existingDataEntities.Add(x, x.ObjectByName.Values.ToList()));
        }


        foreach (var globalDataAcquisitionContainer in globalDataAcquisitionContainers)
        {
            foreach (var globalDataAcquisitionContainerNode in globalDataAcquisitionContainer.ObjectByName.Values)
            {
                var dataEntityIdentifier = globalDataAcquisitionContainerNode.NodeIdentifier;
                // find the nodeidentifier of the entity that has the correct dataEntityIdentifier
                var existingEntry = existingDataEntities.First((entry) => entry.Key.NodeIdentifier.Equals(dataEntityIdentifier));
                // A null result at any step, such as no child objects or no such attribute, means
                // no container id is queued for this entry.
                var acquisitionContainerId = existingEntry.Value.FirstOrDefault()?.ObjectNode?.Attribute(M_ACQUISITION_CONTAINER_ID);
                // Create new container
                if (acquisitionContainerId != null)
                {
                    // The found attribute value becomes the new object's value, with no items,
                    // named m_acquisitionContainerId.
                    var newContainerId = new XmlObject(acquisitionContainerId.Value, null, new IXmlItem[] { }, M_ACQUISITION_CONTAINER_ID);
                    conversions.Add(new XmlObjectNewObjectModification(
                        globalDataAcquisitionContainer.NodeType, newContainerId,
                        globalDataAcquisitionContainer.NodeIdentifier));
                }

                // Walks every entry of the container on each outer pass; entries that are
                // already detached are skipped.
                foreach (var existingDataEntity in globalDataAcquisitionContainer.ObjectByName.Values)
                {
                    // Remove from parent
                    if (existingDataEntity.ObjectNode.Parent != null)
                        existingDataEntity.ObjectNode.Remove();
                }
            }
        }


        // The queued additions are applied after the container entries have already been detached.
        SerializationConversionHelper.ApplyObjectModifications(document, conversions);

        return document;

    }
}
