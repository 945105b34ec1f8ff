namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class VectorAnalysisParametersTableDefinition : AnalysisParametersTableDefinition
	{
		public static VectorAnalysisParametersTableDefinition Instance { get; } = new VectorAnalysisParametersTableDefinition();

		public override string TableName => "VectorAnalysisParameters";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string DefinitionIdColumnName => "DefinitionID";

		public override string TimeStampColumnName => "PublishTime";

		private VectorAnalysisParametersTableDefinition()
		{
		}
	}
}
