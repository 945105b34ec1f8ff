/*
 * Registers the package's configuration upgrades with the shared persistence manager, together
 * with the persistence definitions of its provider, data entities and processing parameters and
 * two enums under fixed keys.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.Demodulation
{
	public static class SerializationRegister
	{
		public static void RegisterDefinitions()
		{
			// The upgrade set is keyed by the same package identifier that the data items report.
			ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(DemodulationGlobalProvider.PackageId, Persistance.DemodulationPackageUpgrades.GetPackagesUpgrades());
			// One definition per configuration class, from the provider down to the specific
			// scalar, waveform and spectrum entities.
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DemodulationProvider.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DemodulationDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DemodulationStaticDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DemodulationScalarDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DemodulationExtractionScalarDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DemodulationCrestFactorDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DemodulationWaveformDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DemodulationSpectrumDataEntity.PersistanceDefinition);
			// The two parameter classes are registered the same way as the entities, through their
			// own static PersistanceDefinition.
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(HilbertTransformParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(MovingRmsParameters.PersistanceDefinition);
			// Each enum is registered under the string key passed with it; changing a key
			// registers the enum under a different key.
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<DemodulationMethod>("F43B0B1A-A8D3-4e12-9F84-FB6A673445E1");
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<DemodulationWindowType>("93C01AAD-CB85-48a7-ADA9-BA4F96F5F43A");
		}
	}
}
