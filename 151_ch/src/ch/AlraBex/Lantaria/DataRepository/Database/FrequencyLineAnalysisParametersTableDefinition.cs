namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class FrequencyLineAnalysisParametersTableDefinition : AnalysisParametersTableDefinition
	{
		public static FrequencyLineAnalysisParametersTableDefinition Instance { get; } = new FrequencyLineAnalysisParametersTableDefinition();

		public override string TableName => "FrequencyLineAnalysisParameters";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string DefinitionIdColumnName => "DefinitionID";

		public override string TimeStampColumnName => "PublishTime";

		private FrequencyLineAnalysisParametersTableDefinition()
		{
		}
	}
}
