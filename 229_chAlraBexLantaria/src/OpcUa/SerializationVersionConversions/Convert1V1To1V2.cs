/*
 * Upgrades the package's XML from version 1.1 to 1.2 by running DoUpdate through
 * GenericXmlUpgrade.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.OpcUa.SerializationVersionConversions;

internal class Convert1V1To1V2() : GenericXmlUpgrade(OpcUaGlobalProvider.PackageId, new(1, 1), new Version(1, 2), DoUpdate)
{
    private static XDocument DoUpdate(XDocument document)
    {
        // A new object with four properties at fixed initial values, to be inserted under
        // OpcUaServer.
        var opcUaExportDefinitions = new XmlObject(true, "OpcUaExportDefinitions", [
            new XmlProperty("mode", "REPLACE_BY_GUID", "Insert"),
            new XmlProperty("strategy", "REPLACE_BY_GUID", ""),
            new XmlProperty("DeviceId", "System.Guid", Guid.Empty.ToString()),
            new XmlProperty("DeviceName", "System.Guid", Guid.Empty.ToString())
        ], "OpcUaExportDefinitions");

        // The slot list stored under lantaria.opcua.slots.list becomes a slot collection keyed
        // lantaria.opcua.slots and named Slots, and the export definitions object is added to
        // OpcUaServer.
        List<XmlObjectModification> objectModifications = [
            new XmlObjectItemCollectionToSlotCollectionModification("lantaria.opcua.slots.list","lantaria.opcua.slots","Slots"),
            new XmlObjectNewObjectModification("OpcUaServer", opcUaExportDefinitions, null)
            ];
        SerializationConversionHelper.ApplyObjectModifications(document,objectModifications);

        return document;
    }
}
