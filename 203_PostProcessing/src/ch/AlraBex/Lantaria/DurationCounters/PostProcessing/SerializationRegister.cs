using ch.AlraBex.Lantaria.Common.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing
{
	internal static class SerializationRegister
	{
		public static void RegisterDefinitions()
		{
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DurationCounterInfo.PersistenceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DurationCountersPersistedInfo.PersistanceDefinition);
		}
	}
}
