/*
 * Registers with the configuration persistence manager what it needs to store and load Cm
 * configuration. This covers upgrade conversions for the Cm package, one persistence definition
 * per Cm element type, and the CmSpectrumFunction enum. Every call goes through
 * ConfigurationPersistanceManager.Instance, so the calls change shared state that any other user
 * of that instance sees.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Cm
{
  /// <summary>
  /// CM 2.0.
  /// LANTARIA - Serialization.
  /// </summary>
  public static class SerializationRegister
  {
    /// <summary>
    /// Registers the Definitions.
    /// </summary>
    public static void RegisterDefinitions()
    {
      // Upgrade conversions from SerializationVersionConversions are keyed by
      // CmGlobalProvider.PackageId. The assembly initializer calls CmGlobalProvider.Register
      // before this method runs.
      ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(CmGlobalProvider.PackageId, SerializationVersionConversions.GetPackagesUpgrades());

      // Each Cm type exposes a static PersistanceDefinition, and twenty are registered here. A new
      // persisted type needs a line here as well as a subtype entry in ProtoSerializationRegister.
      // The two lists are not the same set: CmSpectrumDataEntityEntry appears only here, while the
      // data item types are registered only for protobuf.
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmAggregatedFrequencyLineDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmAggregatedScalarDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmCompositeBandSpectrumDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmCompositeLineSpectrumDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmDominantBasketScalarDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmFrequencyLineDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmPeakHoldSpectrumDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmScalarDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmSpectrumDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmStaticDataEntity.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmBandAggregationExtraction.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmPeakHoldProcessing.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmProcessing.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmSpectralBandsProcessing.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmSpectralLinesProcessing.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmSamplingSettings.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmBand.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmProcessingBlock.PersistanceDefinition);
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CmSpectrumDataEntityEntry.PersistanceDefinition);

      // The enum goes through the generic RegisterEnum rather than a definition object, paired
      // with the SpectrumFunction string from SpectrumFunctionResource.
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<CmSpectrumFunction>(SpectrumFunctionResource.SpectrumFunction);
    }
  }
}
