/*
 * Upgrades standard-package documents from 3.14 to 3.15 by retyping to
 * GeneratorLargeMachineComponent each MachineComponent whose Descriptor property holds the
 * ComponentMachineDescriptorGeneratorLargeGuid id. Every other component keeps its type.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using System.Xml.Linq;
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V14To3V15 : GenericXmlUpgrade
{
    private const string DESCRIPTOR = "Descriptor";
    /// <summary>
    /// Parsed once when the type initializes; Guid.Parse throws if the constant is not a valid
    /// GUID.
    /// </summary>
    private static readonly Guid _generatorLargeMachineComponentId = Guid.Parse(SerializationIdHelper.ComponentMachineDescriptorGeneratorLargeGuid);

    public Convert3V14To3V15()
        : base(PackageIdentifier.Standard, new Version(3, 14), new Version(3, 15), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        var modifications = new List<XmlObjectModification>();

        var machineComponents = SerializationConversionHelper.GetObjects(document, nameof(MachineComponent),
                                                                 [DESCRIPTOR]);

        foreach (var machine in machineComponents)
        {
            // Components are skipped silently if they are not XmlFoundObject, lack a Descriptor
            // value, or have a value that does not parse as a GUID. Comparing parsed values lets
            // braced and unbraced spellings of the same id both match.
            if (machine is XmlFoundObject foundObject &&
                foundObject.PropertyValuesByName.TryGetValue(DESCRIPTOR, out var descriptorProperty) &&
                Guid.TryParse(descriptorProperty.PropertyValue, out var descriptorGuid))
            {
                if (_generatorLargeMachineComponentId.Equals(descriptorGuid))
                {
                    // The retyping is limited to this component's node identifier, not applied to
                    // all MachineComponent nodes.
                    modifications.Add(new XmlObjectNodeTypeModification(nameof(MachineComponent),
                                                                        nameof(GeneratorLargeMachineComponent),
                                                                        foundObject.NodeIdentifier));
                }
            }
        }

        SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        return document;
    }
}
