/*
 * Registers persistence definitions and bus-descriptor serializers for RLC16 modules, CPU devices
 * and VM600 readback configuration with the element definition registry shared through
 * ConfigurationPersistanceManager.Instance. Each of the four private methods is a flat sequence of
 * registry calls with no branching and no state of its own, so everything they register lands in
 * that one singleton registry. The definitions come from static PersistanceDefinition members of
 * the configuration types. The serializers are built here as UniqueItemSerializer instances, each
 * keyed by the descriptor's Id. Because the methods are private, only code within the
 * SerializationRegister partial class can invoke them.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;
using ch.AlraBex.Lantaria.Vm600.Readback;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Bus;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Bus;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Bus;
using ch.AlraBex.Lantaria.Mpc4g2.Bus;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Vm600.Serialization
{
   /// <summary>
   /// This static class' sole intention is to trigger the module loading.
   /// </summary>
   public static partial class SerializationRegister
   {
      /// <summary>
      /// Registers the device, relay and logical-function definitions for the base RLC16 type and
      /// its Standard and Sil variants, then the slot containers and the boolean entity
      /// definitions; every type is registered by its own call.
      /// </summary>
      private static void RegisterRlc16Definitions()
      {
         // Modules
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16.Configuration.Rlc16Device.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16.Rlc16Standard.Configuration.Rlc16StandardDevice.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16.Rlc16Sil.Configuration.Rlc16SilDevice.PersistanceDefinition);

         //Relays
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16.Configuration.Relays.Rlc16Relay.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16.Rlc16Standard.Configuration.Relays.Rlc16StandardRelay.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16.Rlc16Sil.Configuration.Relays.Rlc16SilRelay.PersistanceDefinition);

         //Logical functions
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16LogicalFunction.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16.Rlc16Standard.Configuration.LogicalFunctions.Rlc16StandardLogicalFunction.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16SilLogicalFunction.PersistanceDefinition);

         // Slot collections
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<IRlc16Relay>.PersistanceDefinition);
         // Slot<T> and SlotCollection<T> carry a separate static PersistanceDefinition for each
         // closed type argument, so registering the IRlc16Relay pair does not cover the
         // Rlc16LogicalFunction pair below, and each needs its own call.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<IRlc16Relay>.PersistanceDefinition);

         // The logical-function slots are closed over the concrete Rlc16LogicalFunction class,
         // whereas the relay slots above are closed over the IRlc16Relay interface.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<Rlc16LogicalFunction>.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<Rlc16LogicalFunction>.PersistanceDefinition);

         // Locally-defined specific values for Lantaria
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16BooleanEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Rlc16LogicalFunctionBooleanEntity.PersistanceDefinition);


      }

      /// <summary>
      /// Registers the CPU device definition, its fieldbus configuration and the slot containers
      /// that hold fieldbus configurations.
      /// </summary>
      private static void RegisterCpuDefinitions()
      {
         // CPU
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CpuDevice.PersistanceDefinition);

         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CpuFieldbusConfiguration.PersistanceDefinition);

         // Fieldbus  definitions //
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CpuFieldbusConfiguration.PersistanceDefinition);

         //Slot collections
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(SlotCollection<CpuFieldbusConfiguration>.PersistanceDefinition);
         // Both the collection and the single-slot type are registered for
         // CpuFieldbusConfiguration, following the same pairing used for the RLC16 slots.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Slot<CpuFieldbusConfiguration>.PersistanceDefinition);


      }

      /// <summary>
      /// For VM600 readback, only the device-level readback configuration definition is registered.
      /// </summary>
      private static void RegisterVm600ReadbackConfigurationDefinitions()
      {
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(Vm600DeviceReadbackConfiguration.PersistanceDefinition);
      }

      /// <summary>
      /// The attribute suppresses code-analysis rule CA1502 for this method; the justification
      /// rests on the body being a straight list of registrations with no branches.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity", Justification = "Not an complicated algorithm.")]
      private static void RegisterSerializers()
      {

         // Each bus descriptor type gets its own UniqueItemSerializer, constructed with an
         // anonymous delegate that returns the descriptor's Id; the type argument of
         // RegisterSerializer, of the serializer and of the delegate parameter are the same type
         // in each call.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer<Mpc4g2BusDescriptor>(
            new UniqueItemSerializer<Mpc4g2BusDescriptor>(delegate (Mpc4g2BusDescriptor d) { return d.Id; }
         ));
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer<Mpc4g2StandardBusDescriptor>(
            new UniqueItemSerializer<Mpc4g2StandardBusDescriptor>(delegate (Mpc4g2StandardBusDescriptor d) { return d.Id; }
         ));
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer<Mpc4g2SilBusDescriptor>(
            new UniqueItemSerializer<Mpc4g2SilBusDescriptor>(delegate (Mpc4g2SilBusDescriptor d) { return d.Id; }
         ));

         // The RLC16 descriptors follow the same pattern as the MPC4G2 ones, with the Sil and
         // Standard variants registered before the base Rlc16BusDescriptor.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer<Rlc16SilBusDescriptor>(
            new UniqueItemSerializer<Rlc16SilBusDescriptor>(delegate (Rlc16SilBusDescriptor d) { return d.Id; }
         ));
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer<Rlc16StandardBusDescriptor>(
            new UniqueItemSerializer<Rlc16StandardBusDescriptor>(delegate (Rlc16StandardBusDescriptor d) { return d.Id; }
         ));
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer<Rlc16BusDescriptor>(
            new UniqueItemSerializer<Rlc16BusDescriptor>(delegate (Rlc16BusDescriptor d) { return d.Id; }
         ));

         // The CPU bus descriptor is registered the same way, again with a serializer keyed by the
         // descriptor's Id.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterSerializer<CpuBusDescriptor>(
            new UniqueItemSerializer<CpuBusDescriptor>(delegate (CpuBusDescriptor d) { return d.Id; }
         ));
      }
   }
}
