namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class SpectrumAnalysisParametersTableDefinition : AnalysisParametersTableDefinition
	{
		public static SpectrumAnalysisParametersTableDefinition Instance { get; } = new SpectrumAnalysisParametersTableDefinition();

		public override string TableName => "SpectrumAnalysisParameters";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string DefinitionIdColumnName => "DefinitionID";

		public override string TimeStampColumnName => "PublishTime";

		private SpectrumAnalysisParametersTableDefinition()
		{
		}
	}
}
