namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract partial class AnalysisParametersTableDefinition
	{
		public abstract string TableName { get; }

		public abstract string IdColumnName { get; }

		public abstract string DefinitionIdColumnName { get; }

		public abstract string TimeStampColumnName { get; }
	}
}
