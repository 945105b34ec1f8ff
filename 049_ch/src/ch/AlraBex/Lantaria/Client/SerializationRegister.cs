namespace ch.AlraBex.Lantaria.Client
{
	public static class SerializationRegister
	{
		public static void RegisterDefinitions()
		{
			ClientPersistence.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HistoryContainer.PersistanceDefinition);
			ClientPersistence.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(FileEntry.PersistanceDefinition);
			ClientPersistence.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DataSourceEntry.PersistanceDefinition);
		}
	}
}
