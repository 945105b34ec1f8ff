namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
	public static class Ids
	{
		public const string ConfigurationValidationLantariaGroupLogGroupRulesDefinedWarningResultId = "734490ae-3fa2-4947-adbd-2d5403ed496f";
	}
}
