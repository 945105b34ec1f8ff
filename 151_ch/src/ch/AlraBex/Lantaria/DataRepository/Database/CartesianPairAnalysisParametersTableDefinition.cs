namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class CartesianPairAnalysisParametersTableDefinition : AnalysisParametersTableDefinition
	{
		public static CartesianPairAnalysisParametersTableDefinition Instance { get; } = new CartesianPairAnalysisParametersTableDefinition();

		public override string TableName => "CartesianPairAnalysisParameters";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string DefinitionIdColumnName => "DefinitionID";

		public override string TimeStampColumnName => "PublishTime";

		private CartesianPairAnalysisParametersTableDefinition()
		{
		}
	}
}
