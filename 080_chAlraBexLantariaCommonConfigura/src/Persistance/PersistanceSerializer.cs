/*
 * Registers value serializers for configuration types with the element definition registry of the
 * ConfigurationPersistanceManager singleton, so XML persistence can turn those values into text
 * and back. Register installs eleven type-specific serializers, each storing an object as its GUID
 * Id. It then adds thirteen generic UniqueItemSerializer instances, each given an Id selector for
 * its descriptor type. Every registration creates a fresh serializer instance, and a type that is
 * not listed here gets no serializer from this method.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public static class PersistanceSerializer
    {
        /// <summary>
        /// Registration happens only when this method is called, so it has to run before the
        /// registry is asked to serialize any of these types.
        /// </summary>
        public static void Register()
        {
            // State values come first; each serializer in this group and the next stores its value
            // by Id and resolves it back through a type-specific lookup.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new LantariaAlarmStateValueSerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new LantariaStateValueSerializer());

            // Sensor catalog types follow: families, output types, ATEX certifications,
            // transducers, conditioners and galvanic separators, plus the option types of the last
            // three.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new SensorFamilySerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new SensorOutputTypeSerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new AtexCertificationSerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new TransducerSerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new TransducerOptionSerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new ConditionerSerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new ConditionerOptionSerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new GalvanicSeparatorSerializer());
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new GalvanicSeparatorOptionSerializer());

            // The remaining descriptor and jumper types use the generic UniqueItemSerializer,
            // configured with a lambda that picks the Id property; every lambda here selects Id,
            // so each type is keyed by its own Id.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<MachineComponentConnectionDescriptor>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<MachineComponentPointLocationDescriptor>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<MachineComponentDescriptor>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<MachineComponentCategoryDescriptor>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<SystemDescriptor>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<SystemBusDescriptor>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<SystemBusLineDescriptor>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<DeviceDescriptor>(d => d.Id));
            // Jumper, PhysicalJumper and VirtualJumper are registered separately, each with its
            // own serializer instance.
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<Jumper>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<PhysicalJumper>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<VirtualJumper>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<JumperConfiguration>(d => d.Id));
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer(new UniqueItemSerializer<InputOutputIdentifier>(d => d.Id));
        }
    }
}
