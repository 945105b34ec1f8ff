namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class OrbitAnalysisParametersTableDefinition : AnalysisParametersTableDefinition
	{
		public static OrbitAnalysisParametersTableDefinition Instance { get; } = new OrbitAnalysisParametersTableDefinition();

		public override string TableName => "OrbitAnalysisParameters";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string DefinitionIdColumnName => "DefinitionID";

		public override string TimeStampColumnName => "PublishTime";

		private OrbitAnalysisParametersTableDefinition()
		{
		}
	}
}
