namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class ScalarAnalysisParametersTableDefinition : AnalysisParametersTableDefinition
	{
		public static ScalarAnalysisParametersTableDefinition Instance { get; } = new ScalarAnalysisParametersTableDefinition();

		public override string TableName => "ScalarAnalysisParameters";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string DefinitionIdColumnName => "DefinitionID";

		public override string TimeStampColumnName => "PublishTime";

		private ScalarAnalysisParametersTableDefinition()
		{
		}
	}
}
