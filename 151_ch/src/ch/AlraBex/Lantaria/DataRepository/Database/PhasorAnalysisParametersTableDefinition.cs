namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class PhasorAnalysisParametersTableDefinition : AnalysisParametersTableDefinition
	{
		public static PhasorAnalysisParametersTableDefinition Instance { get; } = new PhasorAnalysisParametersTableDefinition();

		public override string TableName => "PhasorAnalysisParameters";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string DefinitionIdColumnName => "DefinitionID";

		public override string TimeStampColumnName => "PublishTime";

		private PhasorAnalysisParametersTableDefinition()
		{
		}
	}
}
