namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
	public enum DataFlaggingOptionProperties
	{
		ShouldFlag,
		ShouldNotFlag,
		OnlySelectedItems,
		AllItems,
		ConfigurationFilter,
		SeverityLevelOutOfRange,
		SeverityLevelNormal,
		SeverityLevelInformation,
		SeverityLevelAlert,
		SeverityLevelDanger
	}
}
