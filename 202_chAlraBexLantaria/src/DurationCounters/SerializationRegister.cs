/*
 * Registers the DurationCounters package with the ConfigurationPersistanceManager singleton: first
 * a package upgrade entry keyed by the package identifier, then the persistence definition of each
 * of six element types.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DurationCounters
{
	/// <summary>
	/// SerializationRegister
	/// </summary>
	public static class SerializationRegister
	{
		#region Methods

		public static void RegisterDefinitions()
		{
			// Reading PackageId runs the DurationCountersGlobalProvider static constructor if it
			// has not already run; the second argument is passed as null.
			ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(DurationCounters.DurationCountersGlobalProvider.PackageId, null);

			// Each call hands one type's static PersistanceDefinition to the shared
			// ElementDefinitionRegistry.
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DurationCountersProcessingBlock.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DurationCountersGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DurationCountersEntitiesGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DurationCountersDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DurationCountersStaticDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DurationCountersScalarDataEntity.PersistanceDefinition);
		}

		#endregion
	}
}
