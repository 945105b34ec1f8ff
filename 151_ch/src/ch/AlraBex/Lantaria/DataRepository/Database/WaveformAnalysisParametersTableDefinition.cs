namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class WaveformAnalysisParametersTableDefinition : AnalysisParametersTableDefinition
	{
		public static WaveformAnalysisParametersTableDefinition Instance { get; } = new WaveformAnalysisParametersTableDefinition();

		public override string TableName => "WaveformAnalysisParameters";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string DefinitionIdColumnName => "DefinitionID";

		public override string TimeStampColumnName => "PublishTime";

		private WaveformAnalysisParametersTableDefinition()
		{
		}
	}
}
