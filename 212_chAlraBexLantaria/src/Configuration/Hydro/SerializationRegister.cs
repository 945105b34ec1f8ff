/*
 * Registers the hydro package's persistence setup with the shared ConfigurationPersistanceManager
 * instance. One static method first hands the package's upgrade conversions, keyed by
 * HydroGlobalProvider.PackageId, to the manager's upgrade manager. It then adds each hydro
 * configuration element type's static PersistanceDefinition to the manager's element definition
 * registry. The class holds no state of its own, and all of its effect lands in those two manager
 * registries, so code reading them sees the hydro types only after this method has run.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
   /// <summary>
   /// A static holder with no fields, so the only way to use it is to call RegisterDefinitions on
   /// the class itself.
   /// </summary>
   public static class SerializationRegister
   {
      /// <summary>
      /// Makes one RegisterPackageUpgrade call and then one RegisterDefinition call per listed
      /// type, all in the order written. It returns nothing and does no checks, so what happens if
      /// it runs twice or a definition repeats is up to the manager's registries.
      /// </summary>
      public static void RegisterDefinitions ()
      {
         // The package's upgrade conversions are registered before any element definition, under
         // the same package id that ties them to this hydro package.
         ConfigurationPersistanceManager.Instance.UpgradeManager
            .RegisterPackageUpgrade(HydroGlobalProvider.PackageId,
                                    SerializationVersionConversions.GetPackagesUpgrades());

         // The two fixed-limit alarm types are registered first, the plain one and the
         // pole-gap-group one.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroFixedLimitAlarm.PersistanceDefinition);

         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroPoleGapGroupFixedLimitAlarm.PersistanceDefinition);

         // Data entity types come next. The list covers dynamic, static, scalar, vector, waveform
         // and shape entities, plus their pole, pole-gap-group, rotor and flux-shape variants,
         // each with its own definition.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroDynamicDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroPoleDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroPoleGapGroupPoleDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroRotorDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroRotorShapeDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroFluxShapeDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroShapeDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroScalarDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroStaticDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroVectorDataEntity.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroWaveformDataEntity.PersistanceDefinition);

         // The sampling settings have their own definition, apart from the data entities and the
         // structural elements.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroSamplingSettings.PersistanceDefinition);

         // The generator, layers, pole gap group, probes and processing blocks are registered from
         // here on. Most of them have an Old-prefixed counterpart that gets its own entry beside
         // the current type.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroGenerator.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroLayer.PersistanceDefinition);
         // OldHydroLayer is registered right after HydroLayer, so both definitions sit in the
         // registry at once.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            OldHydroLayer.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroMachineryLayer.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroPoleGapGroup.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroProbeBase.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroProbe.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            OldHydroProbe.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroFluxProbe.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            OldHydroFluxProbe.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroMachineryFluxProbe.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            OldHydroProbeBase.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroProcessingBlockBase.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            OldHydroProcessingBlock.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            HydroProcessingBlock.PersistanceDefinition);

         // Each closed generic type is a separate type in C#. For that reason SlotCollection<T>
         // and Slot<T> are registered once per element type: IHydroLayer, HydroProbe and
         // HydroFluxProbe. A slot for any other T has no definition from this method.
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            SlotCollection<IHydroLayer>.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            Slot<IHydroLayer>.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            SlotCollection<HydroProbe>.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            Slot<HydroProbe>.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            SlotCollection<HydroFluxProbe>.PersistanceDefinition);
         ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
            Slot<HydroFluxProbe>.PersistanceDefinition);
      }
   }
}
