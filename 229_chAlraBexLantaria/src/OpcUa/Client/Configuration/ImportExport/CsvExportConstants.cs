namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport
{
	internal static class CsvExportConstants
	{
		public const string PatternDataConcept = "{DataConcept}";

		public const string PatternId = "{Id}";
	}
}
