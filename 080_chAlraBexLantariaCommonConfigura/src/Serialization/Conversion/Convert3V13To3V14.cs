/*
 * Upgrades standard-package documents from 3.13 to 3.14 by giving every Machine and MachineTrain
 * object that lacks a MachineStatesContainer a new, empty one. DoUpdate queries both object kinds
 * and filters out those already holding a container. AddMachineStatesContainer then queues one
 * new-object modification per remaining parent, and all queued modifications are applied in a
 * single call at the end.
 */
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V13To3V14 : GenericXmlUpgrade
{
    /// <summary>
    /// Node type names of the new container object and of its two child objects.
    /// </summary>
    private const string MACHINE_STATES_CONTAINER = "MachineStatesContainer";
    private const string CUSTOM_MACHINE_STATES_SLOT_COLLECTION = "CustomMachineStatesSlotCollection";
    private const string TRANSIENT_MACHINE_STATES_SLOT_COLLECTION = "TransientMachineStatesSlotCollection";
    public Convert3V13To3V14()
        : base(PackageIdentifier.Standard, new Version(3, 13), new Version(3, 14), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        var modifications = new List<XmlObjectModification>();

        // Objects that already have a MachineStatesContainer child are skipped, so running the
        // step on a document that has containers adds no second one. Modifications are only queued
        // inside the loops, so both queries see the unmodified document.
        var machines = SerializationConversionHelper.GetObjects(document, nameof(Machine),
                                                                null,
                                                                [nameof(Machine.Id)]).Where(machine =>
                                                            !machine.ObjectByName.ContainsKey(
                                                                MACHINE_STATES_CONTAINER));
        foreach (var machine in machines)
        {
            AddMachineStatesContainer(machine, modifications);
        }

        // Machine trains are filtered the same way; nameof(Machine.Id) only supplies the text "Id"
        // here.
        var machineTrains = SerializationConversionHelper.GetObjects(document, nameof(MachineTrain),
                                                                     null,
                                                                     [nameof(Machine.Id)])
                                                         .Where(machineTrain =>
                                                             !machineTrain.ObjectByName.ContainsKey(
                                                                 MACHINE_STATES_CONTAINER));

        foreach (var machineTrain in machineTrains)
        {
            AddMachineStatesContainer(machineTrain, modifications);
        }

        SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        return document;
    }

    /// <summary>
    /// Builds a container holding a CustomMachineStatesSlotCollection and a
    /// TransientMachineStatesSlotCollection, each with an empty Items collection. It is queued as a
    /// new object under the parent, which is identified by its node type and node identifier.
    /// </summary>
    private static void AddMachineStatesContainer(XmlObject parentObject,
                                                  ICollection<XmlObjectModification> modifications)
    {
        var emptyCustomMachineStatesSlotCollection = new XmlObject(false, CUSTOM_MACHINE_STATES_SLOT_COLLECTION,
            new XmlCollection(
                KnownXmlStrings.ITEMS,
                []));
        var emptyTransientMachineStatesSlotCollection = new XmlObject(false,
                                                                      TRANSIENT_MACHINE_STATES_SLOT_COLLECTION,
                                                                      new XmlCollection(
                                                                          KnownXmlStrings.ITEMS,
                                                                          []));
        // The container id is a freshly generated GUID, so converting the same input twice yields
        // different ids. SerializationId is stored empty, while IdKey and UniqueIdKey are
        // attribute-type properties holding KnownXmlStrings.ID.
        var machineStateContainer = new XmlObject(Guid.NewGuid().ToString(), MACHINE_STATES_CONTAINER, new XmlProperty(
            nameof(SerializationIdValidator<object>.SerializationId),
            "",
            string.Empty), new XmlProperty(nameof(SerializationIdValidator<object>.IdKey),
            KnownXmlStrings.ATTRIBUTE, KnownXmlStrings.ID), new XmlProperty(
            nameof(SerializationIdValidator<object>.UniqueIdKey),
            KnownXmlStrings.ATTRIBUTE, KnownXmlStrings.ID), emptyCustomMachineStatesSlotCollection,
            emptyTransientMachineStatesSlotCollection);

        modifications.Add(new XmlObjectNewObjectModification(parentObject.NodeType, machineStateContainer,
                                                             parentObject.NodeIdentifier));
    }
}
